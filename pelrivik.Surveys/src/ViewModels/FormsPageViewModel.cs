using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using pelrivik.Statics;
using Prism.Mvvm;
using Prism.Navigation;
using FormsToolkit;
using Prism.Commands;
using Acr.UserDialogs;
using Newtonsoft.Json.Linq;
using pelrivik.Surveys.Models;
using pelrivik.Surveys.Services;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Microsoft.Practices.Unity;
using Element = pelrivik.Surveys.Models.Element;

namespace pelrivik.Surveys.ViewModels
{
	public class FormsPageViewModel : PrismBaseViewModel, INavigatingAware
	{
		public FormsPageViewModel(INavigationService navigationService) : base(navigationService)
		{
            // Handles only the first "popPage" message: it unsubscribes after navigating back, so
            // a page opened later must subscribe again. The handler of a form left without
            // submitting is dropped first, or it would take the message and go back from a page
            // that is gone.
            MessagingService.Current.Unsubscribe("popPage");
            MessagingService.Current.Subscribe("popPage", async e =>
            {
                await _navigationService.GoBackAsync();
                // Unsubscribing happens after GoBackAsync completes, so a second "popPage" sent
                // during that await would run this handler again.
                MessagingService.Current.Unsubscribe("popPage");
            });
            SubmitCommand = new DelegateCommand(OnSubmit);
		}

        private SurvyPublication _survey;
        private IList<Element> _elements;

        /// <summary>
        /// The survey's visible elements; the page builds one control for each and keeps its
        /// answer in the element (Text, DefaultIndex, Value or SelectedDate, as its Type says).
        /// </summary>
        public IList<Element> Elements
        {
            get => _elements;
            set => SetProperty(ref _elements, value);
        }

        public DelegateCommand SubmitCommand { get; }

        /// <summary>
        /// StartSurveyPage opens this page with the publication's "id"; the survey comes from the
        /// local store, where its questions are kept as text.
        /// </summary>
        public override async void OnNavigatingTo(NavigationParameters parameters)
        {
            var dataService = ModuleLoader.Container.Resolve<IDataService>();
            _survey = await dataService.GetSurvey(parameters["id"].ToString().ToGuid());
            Title = _survey.Name;
            // The elements are the objects with a Type in the question set's arrays; hidden ones
            // are left out.
            Elements = JObject.Parse(_survey.SurveryQuestionString).Descendants().OfType<JObject>()
                .Where(e => e.Parent is JArray && e["Type"] != null)
                .Select(e => e.ToObject<Element>())
                .Where(e => e.Visibile)
                .ToList();
        }

        /// <summary>
        /// Checks the required questions, sends the answers as a SurveyResponse, then marks the
        /// survey completed and read, saves it and closes the page.
        /// </summary>
        private async void OnSubmit()
        {
            var missing = Elements.FirstOrDefault(e => e.Required && Answer(e) == null);
            if (missing != null)
            {
                UserDialogs.Instance.Toast($"Please answer \"{missing.LabelText}\"");
                return;
            }

            var response = new SurveyResponse
            {
                SurveyId = _survey.SurveyId.ToGuid(),
                SurveyPublicationId = _survey.Id,
                CompletedById = SheshaAppSettings.UserId,
            };
            foreach (var answer in Elements.Select(Answer).Where(a => a != null))
                response.QuestionResponses.Add(answer);

            var dataService = ModuleLoader.Container.Resolve<IDataService>();
            if (await dataService.CompleteSurvey(response) == null)
            {
                UserDialogs.Instance.Toast("Failed to submit the survey");
                return;
            }
            _survey.Status = (int)SurveyPublicationStatuses.Completed;
            _survey.IsRead = true;
            await dataService.SaveSurveryPublication(_survey);
            MessagingService.Current.SendMessage("popPage");
        }

        /// <summary>The element's answer, or null when it has none.</summary>
        private static QuestionResponse Answer(Element element)
        {
            var answer = new QuestionResponse { QuestionId = element.Id.ToGuid() };
            switch (element.Kind)
            {
                case ElementKind.Text:
                case ElementKind.MultiLineText:
                    answer.TextResponse = element.Text?.ToString();
                    return string.IsNullOrWhiteSpace(answer.TextResponse) ? null : answer;
                case ElementKind.Choice:
                    var index = element.DefaultIndex;
                    answer.TextResponse = element.Values != null && index >= 0 && index < element.Values.Length ? element.Values[index] : null;
                    return answer.TextResponse == null ? null : answer;
                case ElementKind.YesNo:
                    answer.NumericResponse = element.Value ? 1 : 0;
                    return answer;
                case ElementKind.Date:
                    answer.DateResponse = element.SelectedDate;
                    return answer.DateResponse == null ? null : answer;
                default:
                    return null;
            }
        }
	}
}
