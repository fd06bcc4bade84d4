using System.IO;
using Xunit;

namespace pelrivik.Surveys.Tests
{
    public class SurveyRulesTests : SurveyTest
    {
        [Fact]
        public void A_required_question_left_empty_stops_the_submission()
        {
            WriteSurvey(1);
            LogIn();
            // Opens the start page by id, not through the list.
            Open($"StartSurveyPage?id={SurveyId}");
            Screen.Do("tap Start");
            Screen.Do("pick Rating Good");

            var form = Screen.Do("tap Submit");
            // "Your team" is required: the toast names it, the form stays open and nothing is
            // stored.
            Assert.Contains("(toast: Please answer \"Your team\")", form);
            Assert.Contains("Staff survey ==", form);
            Assert.Empty(Stored("SurveyResponse"));
        }

        [Fact]
        public void A_submission_the_server_refuses_leaves_the_survey_open()
        {
            WriteSurvey(1);
            LogIn();
            Open($"StartSurveyPage?id={SurveyId}");
            Screen.Do("tap Start");
            Screen.Do("type Team Sales");
            Screen.Do("pick Rating Good");
            // Without tokens.json the backend refuses the submission.
            File.Delete(Path.Combine(BackendFolder, "tokens.json"));

            var form = Screen.Do("tap Submit");
            Assert.Contains("(toast: Failed to submit the survey)", form);
            Assert.Contains("Staff survey ==", form);
            // Back leads to a start page that can still be started.
            Assert.Contains("Hint: To start taking survey", Screen.Do("back"));
        }

        [Fact]
        public void A_completed_survey_cannot_be_started_again()
        {
            WriteSurvey(4);
            LogIn();
            var start = Open($"StartSurveyPage?id={SurveyId}");
            Assert.Contains("Hint: You have already completed and submitted this survey", start);

            // Tapping the disabled button reports it and does not navigate.
            Assert.Contains("! \"Start\" is disabled.", Screen.Do("tap Start"));
        }
    }
}
