using System;
using System.Collections.Generic;
using Prism;
using Prism.Unity;
using pelrivik.Surveys.Views;
using Microsoft.Practices.Unity;
using System.Linq;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Models;
using System.Threading.Tasks;
using pelrivik.XamUtils.Helpers;
using pelrivik.Surveys.Services;
using Prism.Mvvm;
using pelrivik.XamUtils.Models.Enum;

namespace pelrivik.Surveys
{

    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
            // Any runtime access to LinkerPreserve throws a TypeInitializationException. The class
            // exists only so this assembly references the SQLite blob cache type.
            throw new Exception(typeof(Akavache.Sqlite3.SQLitePersistentBlobCache).FullName);
        }
    }

    public class PreserveAttribute : System.Attribute
    {
        public PreserveAttribute() { }
    }

    public class SurveysModule : BaseModule, Prism.Modularity.IModule, ISheshaModule
    {
        private readonly Microsoft.Practices.Unity.IUnityContainer _unityContainer;

        public SurveysModule(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
            // Registered as a container-wide singleton in the constructor, before Initialize runs,
            // so GetInboxItems and AfterLoginInitAsync resolve the same DataService instance.
            _unityContainer.RegisterType<IDataService, DataService>(new Microsoft.Practices.Unity.ContainerControlledLifetimeManager());
        }

        public void Initialize()
        {
            _unityContainer.RegisterTypeForNavigation<FormsList>();
            _unityContainer.RegisterTypeForNavigation<StartSurveyPage>();
            _unityContainer.RegisterTypeForNavigation<FormsPage>();
        }

        public override IList<SidebarMenuItem> GetSidebarItems(SidebarSectionType sectionType, Employee user)
        {
            var menus = new List<SidebarMenuItem>();
            switch(sectionType)
            {
                // No section adds items yet, so this always returns an empty list.
                case SidebarSectionType.Apps:
                    {
                        break;
                    }
            }
            return menus;
        }

        public override async Task<IList<InboxItem>> GetInboxItems()
        {
            var dataService = _unityContainer.Resolve<IDataService>();
            var results = await dataService.GetSurveyQuestionList();
            // Each Url must match the StartSurveyPage navigation name registered in Initialize. A
            // survey with Id 42 gives "StartSurveyPage?id=42".
            return results.Select(survey => new InboxItem
            {
                Date = FormatHelper.TimeAgo(survey.PublishedDate),
                Description = survey.Description,
                IsRead = survey.IsRead,
                Title = survey.Name,
                DatePublished = survey.PublishedDate,
                Url = $"StartSurveyPage?id={survey.Id}",
                PicUrl = "http://images.example/surveys/imagesSurvey.png",
            }).ToList();
        }

        public override async Task AfterLogingOut()
        {
            
        }

        public override async Task AfterLoginInitAsync()
        {
            var dataService = _unityContainer.Resolve<IDataService>();
            // The returned value is discarded, and any exception from the call propagates to the
            // login init caller.
            await dataService.GetSurveyQuestionsAsync();
        }
    }
}
