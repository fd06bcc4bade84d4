using System;

namespace pelrivik.Surveys.Models
{
    /// <summary>
    /// Describes one form control. Which members are used depends on Type.
    /// </summary>
    public class Element
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string LabelText { get; set; }
        public bool Visibile { get; set; }

        /// <summary>
        /// Typed object, so JSON may supply any value shape.
        /// </summary>
        public object PlaceHolderText { get; set; }
        public object Text { get; set; }
        public int NumLines { get; set; }
        public int DefaultIndex { get; set; }
        public string AutomationID { get; set; }
        public string[] Values { get; set; }
        public bool DefaultValue { get; set; }
        /// <summary>
        /// Holds a boolean value only; other answer kinds live in QuestionResponse.
        /// </summary>
        public bool Value { get; set; }

        public bool Required { get; set; }
        public DateTime? SelectedDate { get; set; }

        /// <summary>
        /// The control Type names.
        /// </summary>
        public ElementKind Kind => Enum.TryParse(Type, true, out ElementKind kind) ? kind : ElementKind.Unknown;
    }
}
