using System;
using System.Collections.Generic;

namespace pelrivik.Surveys.Models
{
	public class Rootobject
	{
		public SurvyPublication[] SurvyPublication { get; set; }
	}
	/// <summary>
	/// Normally only one of the Numeric, Text or Date responses is set, depending on the question
	/// kind.
	/// </summary>
	public class QuestionResponse
	{
		public Guid QuestionId { get; set; }
		public int? NumericResponse { get; set; }
		public string TextResponse { get; set; }
		public DateTime? DateResponse { get; set; }
	}

	public class SurveyResponse
	{
        /// <summary>
        /// The list is created here so callers can Add without a null check.
        /// </summary>
        public SurveyResponse()
        {
            QuestionResponses = new List<QuestionResponse>();
        }
        public Guid SurveyId { get; set; }
		public Guid SurveyPublicationId { get; set; }
		public long CompletedById { get; set; }
		public IList<QuestionResponse> QuestionResponses { get; set; }
	}
}
