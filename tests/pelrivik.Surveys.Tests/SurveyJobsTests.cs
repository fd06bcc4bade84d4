using System.Linq;
using Microsoft.Practices.Unity;
using pelrivik.XamUtils.Services;
using Xunit;

namespace pelrivik.Surveys.Tests
{
    public class SurveyJobsTests : SurveyTest
    {
        /// <summary>
        /// Starts with a comma so it can follow another element of the survey array. The list must
        /// not show it.
        /// </summary>
        private const string Cancelled = ",{'Id':'8d0b7c1e-2f3a-4b5c-9d6e-000000000002','Name':'Old survey','PublishedDate':'2024-01-01T08:00:00','Status':2,'SurveryQurstion':{}}";

        [Fact]
        public void The_list_shows_the_surveys_fetched_at_log_in_and_on_refresh_and_opens_one()
        {
            WriteSurvey(1, Cancelled);
            LogIn();
            var list = Open("Navigation/FormsList");
            Assert.Contains("1) Staff survey", list);
            Assert.DoesNotContain("Old survey", list);

            // The backend now holds only the canteen survey, yet after refresh the staff survey
            // fetched at log in is still listed, below it.
            WriteBackend("SurveyApi.json", "[{'Id':'8d0b7c1e-2f3a-4b5c-9d6e-000000000003','Name':'Canteen survey','PublishedDate':'2024-06-01T08:00:00','Status':1,'SurveryQurstion':{}}]");
            list = Screen.Do("refresh");
            Assert.Contains("1) Canteen survey", list);
            Assert.Contains("2) Staff survey", list);

            // Opening a survey from the list goes to its start page.
            var start = Screen.Do("tap Staff survey");
            Assert.Contains("== <- Survey ==", start);
            Assert.Contains("Q3 check-in", start);
        }

        [Fact]
        public void A_survey_s_inbox_item_opens_it_and_start_shows_its_questions()
        {
            WriteSurvey(1);
            LogIn();
            // The inbox item is taken straight from the module, and it starts unread.
            var item = ModuleLoader.Container.Resolve<SurveysModule>().GetInboxItems().GetAwaiter().GetResult().Single();
            Assert.Equal(("Staff survey", false), (item.Title, item.IsRead));

            var start = Open(item.Url);
            Assert.Contains("How are we doing?", start);
            Assert.Contains("Hint: To start taking survey, click the start button below", start);

            var form = Screen.Do("tap Start");
            Assert.Contains("Staff survey ==", form);
            Assert.Contains("Your team *", form);
            // The rating question renders as a picker over its two choices.
            Assert.Contains("Rating: [ v] (Poor | Good)", form);
            Assert.Contains("Would you recommend us?", form);
            Assert.DoesNotContain("Old question", form);
        }

        [Fact]
        public void Submitting_the_answers_stores_them_on_the_server_and_marks_the_survey_completed_and_read()
        {
            WriteSurvey(1);
            LogIn();
            Open("Navigation/FormsList");
            Screen.Do("tap Staff survey");
            Screen.Do("tap Start");
            Screen.Do("type Team Sales");
            Screen.Do("pick Rating Good");
            Screen.Do("toggle Recommend");
            // Each kind of answer is filled once so that every response column is checked.
            Screen.Do("pick Joined 2024-06-01");

            var start = Screen.Do("tap Submit");
            Assert.Contains("Hint: You have already completed and submitted this survey", start);
            Assert.Contains("<Start> (disabled)", start);
            var response = Stored("SurveyResponse").Single();
            Assert.Equal((SurveyId, 7L), ((string)response["SurveyPublicationId"], (long)response["CompletedById"]));
            // Substring(34) keeps the last two characters of a 36-character GUID, e.g. "e2". Each
            // answer fills one of the three columns, so joining them gives one value; the toggle
            // is stored as 1 and the date at midnight.
            Assert.Equal(new[] { "e2 Sales", "e4 Good", "e5 1", "e6 2024-06-01T00:00:00" }, response["QuestionResponses"].Select(a =>
                ((string)a["QuestionId"]).Substring(34) + " " + (string)a["TextResponse"] + (string)a["NumericResponse"] + (string)a["DateResponse"]));
            // Submitting marks the inbox item read.
            Assert.True(ModuleLoader.Container.Resolve<SurveysModule>().GetInboxItems().GetAwaiter().GetResult().Single().IsRead);
            Assert.Contains("Completed", Screen.Do("back"));
            // the server reports it completed for Ann, so a refresh keeps it closed
            Screen.Do("refresh");
            Assert.Contains("<Start> (disabled)", Screen.Do("tap Staff survey"));
        }
    }
}
