using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Unity;
using pelrivik.Statics;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Services;
using pelrivik.XamUtils.Settings;
using Plugin.Settings;
using Prism.Modularity;
using Xunit;

namespace pelrivik.Core.Tests
{
    public class CoreRulesTests : AppTest
    {
        [Fact]
        public void Settings_read_back_by_type_and_a_value_of_another_type_or_a_removed_key_reads_as_the_default()
        {
            var when = new DateTime(2026, 12, 13, 9, 30, 0);
            // This stores a string under a key that is later read as a bool.
            LocalSettingsHelper.Set(Key: "Logged In", AppliesTo: "someone");
            LocalSettingsHelper.Set("Count", 5);
            LocalSettingsHelper.Set<DateTime?>("When", when);

            Assert.False(LocalSettingsHelper.Get("Logged In", false));
            Assert.Equal(5, LocalSettingsHelper.Get<int>("Count"));
            // An int that was stored reads back as a double but not as a string. A string read
            // gets the default "none".
            Assert.Equal(5.0, LocalSettingsHelper.Get("Count", 0.0));
            Assert.Equal("none", LocalSettingsHelper.Get("Count", "none"));
            Assert.Equal(when, LocalSettingsHelper.GetDate("When"));
            Assert.True(LocalSettingsHelper.Get("Missing", true));

            CrossSettings.Current.Remove("Count");
            Assert.Equal(-1, LocalSettingsHelper.Get("Count", -1));
        }

        private class Surveys : BaseModule { }
        private class Contacts : BaseModule { }
        private class Weather : BaseModule { }

        [Fact]
        public async Task GetModules_lists_the_catalog_modules_that_have_initialised_sorted_by_name()
        {
            var catalog = new ModuleCatalog();
            catalog.AddModule(new ModuleInfo { ModuleName = "Surveys", ModuleType = typeof(Surveys), State = ModuleState.Initialized });
            catalog.AddModule(new ModuleInfo { ModuleName = "Contacts", ModuleType = typeof(Contacts), State = ModuleState.Initialized });
            // Weather has not initialised, so it must be left out.
            catalog.AddModule(new ModuleInfo { ModuleName = "Weather", ModuleType = typeof(Weather), State = ModuleState.NotStarted });
            // AppTest gives each test a new container, so this catalog does not reach other tests.
            ModuleLoader.Container.RegisterInstance<IModuleCatalog>(catalog);

            Assert.Equal(new[] { "Contacts", "Surveys" }, (await ModuleLoader.GetModules()).Select(t => t.Name));
            // A second call must not add the modules again.
            Assert.Equal(2, (await ModuleLoader.GetModules()).Count);
        }

        [Fact]
        public async Task ExecuteRemote_returns_the_default_at_once_without_a_backend_and_runs_the_call_with_one()
        {
            var provider = new BackendProvider();
            SheshaAppSettings.BackendUrl = null;
            // There is no await here: IsCompleted shows the default came back at once, without the
            // call being run.
            var offline = provider.ExecuteRemote(() => Task.FromResult(5), -1);

            Assert.True(offline.IsCompleted);
            Assert.Equal(-1, await offline);

            SheshaAppSettings.BackendUrl = "http://backend.example";
            Assert.Equal(5, await provider.ExecuteRemote(() => Task.FromResult(5), -1));
        }

        [Fact]
        public void Title_and_busy_changes_reach_the_view_models_own_PropertyChanged()
        {
            var viewModel = new PrismBaseViewModel(null);
            var changed = new List<string>();
            ((INotifyPropertyChanged)viewModel).PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            viewModel.Title = "Home";
            viewModel.IsBusy = true;

            // Distinct and OrderBy make the check independent of how often and in what order the
            // events fire. IsNotBusy must follow from the IsBusy change.
            Assert.Equal(new[] { "IsBusy", "IsNotBusy", "Title" }, changed.Distinct().OrderBy(n => n));
        }
    }
}
