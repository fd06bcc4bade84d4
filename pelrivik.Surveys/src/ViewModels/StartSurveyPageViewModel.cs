using System;
using pelrivik.Surveys.Models;
using pelrivik.Statics;
using Prism.Commands;
using Prism.Navigation;
using Microsoft.Practices.Unity;
using pelrivik.Surveys.Services;
using pelrivik.XamUtils.Extensions;
using pelrivik.XamUtils.Services;

namespace pelrivik.Surveys.ViewModels
{
    /// <summary>
    /// Shows one survey publication and enables the start command unless its Status is 4, which is
    /// treated as completed and submitted.
    /// </summary>
    public class StartSurveyPageViewModel : PrismBaseViewModel, INavigatingAware
    {
        private string _publicationName;
        public string PublicationName
        {
            get { return _publicationName; }
            set
            {
                if (string.Equals(_publicationName, value))
                    return;

                _publicationName = value;
                OnPropertyChanged();
            }
        }

        private string _surveyName;
        public string SurveyName
        {
            get { return _surveyName; }
            set
            {
                if (string.Equals(_surveyName, value))
                    return;

                _surveyName = value;
                OnPropertyChanged();
            }
        }


        private DateTime _dueDate;

        public DateTime DueDate
        {
            get { return _dueDate; }
            set
            {
                if (Equals(_dueDate, value))
                    return;

                _dueDate = value;
                OnPropertyChanged();
            }
        }



        private string _description;

        public string Description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value))
                    return;

                _description = value;
                OnPropertyChanged();
            }
        }


        private string _hint;

        public string Hint
        {
            get { return _hint; }
            set
            {
                if (string.Equals(_hint, value))
                    return;

                _hint = value;
                OnPropertyChanged();
            }
        }

        private bool _surveyStarted;

        public bool SurveyStarted
        {
            get { return _surveyStarted; }
            set
            {
                if (_surveyStarted == value)
                    return;

                _surveyStarted = value;
                OnPropertyChanged();
            }
        }

        private DateTime _completionDate;

        public DateTime CompletionDate
        {
            get { return _completionDate; }
            set
            {
                if (Equals(_completionDate, value))
                    return;

                _completionDate = value;
                OnPropertyChanged();
            }
        }


        private DelegateCommand _startSurvey;

        public DelegateCommand StartSurvey
        {
            get { return _startSurvey; }
            set
            {
                if (Equals(_startSurvey, value))
                    return;

                _startSurvey = value;
                OnPropertyChanged();
            }
        }

        private SurvyPublication _survey;

        public SurvyPublication survey
        {
            get { return _survey; }
            set
            {
                if (Equals(_survey, value))
                    return;

                _survey = value;
                OnPropertyChanged();
            }
        }


        public StartSurveyPageViewModel(INavigationService navigationService, IUnityContainer unityContainer) : base(navigationService)
        {
            // ObservesProperty re-evaluates CanStart whenever survey is assigned, which also
            // refreshes Hint and CompletionDate.
            StartSurvey = new DelegateCommand(OnStartSurveyClicked, CanStart)
                .ObservesProperty(() => survey);
        }


        /// <summary>
        /// Has side effects: it sets Hint and CompletionDate on every evaluation, not just
        /// returning a flag.
        /// </summary>
        private bool CanStart()
        {
            // A null survey yields true, because null != 4.
            var canStart = survey?.Status != 4;
            if (!canStart)
            {
                Hint = "Hint: You have already completed and submitted this survey";
                // Runs only when survey is non-null, since a null survey never reaches this
                // branch.
                CompletionDate = survey.PublishedDate;
            }
            else
            {
                Hint = "Hint: To start taking survey, click the start button below";
            }
            return canStart;
        }
        private void OnStartSurveyClicked()
        {
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("id", survey.Id);
            // The result is not awaited, so the command returns before navigation finishes.
            _navigationService.NavigateAsync("FormsPage", parameters);
        }

        /// <summary>
        /// async void: callers cannot await it, and exceptions escape to the synchronization
        /// context.
        /// </summary>
        public async void RefreshSurvey()
        {
            var dataService = ModuleLoader.Container.Resolve<IDataService>();
            if (survey != null)
                survey = await dataService.GetSurvey(survey.Id);
        }

        public async void OnNavigatingTo(NavigationParameters parameters)
        {
            var dataService = ModuleLoader.Container.Resolve<IDataService>();
            // The key spelling "survery" must match what the navigating page passes, or this
            // branch never fires.
            if (parameters.ContainsKey("survery"))
            {
                survey = (SurvyPublication)parameters["survery"];
            }
            else if(parameters.ContainsKey("id"))
            {   
                string id = parameters["id"].ToString();
                // ToGuid converts the string form of the id parameter back to a Guid.
                survey =await dataService.GetSurvey(id.ToGuid());
            }

            // Throws if neither key was supplied, or if GetSurvey returned null, because survey is
            // still null here.
            SurveyName = survey.Name;
            PublicationName = survey.Title;
            // .Value throws if AutoCanceledDate is null.
            DueDate = survey.AutoCanceledDate.Value;
            Description = survey.Description;

            // Covers both null and empty descriptions, and also replaces PublicationName.
            if (string.IsNullOrEmpty(Description))
            {
                Description = "Simple testing survey. Please take a few minutes to answer the survey below and help us know our community better. Thank you for your time! If the form below does not work for you, please try the plain-text version. As respostas podem ser em português.";
                PublicationName = "Simple publication name";
            }
        }
    }
}
