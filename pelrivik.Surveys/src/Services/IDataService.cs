using System;
using System.Collections.Generic;
using pelrivik.Surveys.Models;
using System.Threading.Tasks;

namespace pelrivik.Surveys.Services
{
    /// <summary>
    /// Async access to survey publications and their responses.
    /// </summary>
    public interface IDataService
    {
		Task<SurveyResponse> CompleteSurvey(SurveyResponse surveyResponse);
		Task<SurvyPublication> GetSurvey(Guid id);
        Task<List<SurvyPublication>> GetSurveyQuestionList();
        Task GetSurveyQuestionsAsync();
        /// <summary>
        /// Returns the publication as saved.
        /// </summary>
        Task<SurvyPublication> SaveSurveryPublication(SurvyPublication survyPublicationp);
    }
}
