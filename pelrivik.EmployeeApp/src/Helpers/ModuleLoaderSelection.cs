using pelrivik.Contacts;
using pelrivik.Events;
using pelrivik.Facilities;
using pelrivik.Gallery;
using pelrivik.Libraries;
using pelrivik.QueryAndComplaints;
using pelrivik.Surveys;
using Prism.Modularity;
using System.Collections.Generic;

namespace pelrivik.EmployeeApp.Helpers
{
    public static class ModuleLoaderSelection
    {
        public static List<ModuleInfo> LoadModules()
        {
            return new List<ModuleInfo>()
            {
                new ModuleInfo()
                    {ModuleName = typeof(UserProfileModule.UserProfileModule).Name, ModuleType = typeof(UserProfileModule.UserProfileModule), InitializationMode = InitializationMode.WhenAvailable},
                new ModuleInfo()
                    {ModuleName = typeof(SurveysModule).Name, ModuleType = typeof(SurveysModule), InitializationMode = InitializationMode.WhenAvailable},
                new ModuleInfo()
                    {ModuleName = typeof(QueryAndComplaintsModule).Name, ModuleType = typeof(QueryAndComplaintsModule), InitializationMode = InitializationMode.WhenAvailable},
                new ModuleInfo()
                    {ModuleName = typeof(ContactsModule).Name, ModuleType = typeof(ContactsModule), InitializationMode = InitializationMode.WhenAvailable},
                new ModuleInfo()
                    {ModuleName = typeof(EventsModule).Name, ModuleType = typeof(EventsModule), InitializationMode = InitializationMode.WhenAvailable},
                new ModuleInfo()
                    {ModuleName = typeof(FacilitiesModule).Name, ModuleType = typeof(FacilitiesModule), InitializationMode = InitializationMode.WhenAvailable},
                new ModuleInfo()
                    {ModuleName = typeof(Weather.WeatherModule).Name, ModuleType = typeof(Weather.WeatherModule), InitializationMode = InitializationMode.WhenAvailable},
                new ModuleInfo()
                    {ModuleName = typeof(LibrariesModule).Name, ModuleType = typeof(LibrariesModule), InitializationMode = InitializationMode.WhenAvailable},
                new ModuleInfo()
                    {ModuleName = typeof(GalleryModule).Name, ModuleType = typeof(GalleryModule), InitializationMode = InitializationMode.WhenAvailable}
            };
        }
    }
}
