using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using pelrivik.Tests;

namespace pelrivik.Surveys.Tests
{
    /// <summary>The app with the surveys module, and a survey on the server.</summary>
    public abstract class SurveyTest : AppTest
    {
        protected const string SurveyId = "8d0b7c1e-2f3a-4b5c-9d6e-000000000001";

        protected override IEnumerable<Type> Modules => base.Modules.Append(typeof(SurveysModule));

        /// <summary>Staff survey, in the given status, with a label, a required text, a comment, a required choice, a yes/no, a date and a hidden question.</summary>
        protected static void WriteSurvey(int status, string extra = "") => WriteBackend("SurveyApi.json", $@"[{{
            'Id':'{SurveyId}','SurveyId':'8d0b7c1e-2f3a-4b5c-9d6e-0000000000aa','Name':'Staff survey','Title':'Q3 check-in',
            'Description':'How are we doing?','PublishedDate':'2024-05-01T08:00:00','AutoCanceledDate':'2030-06-30T00:00:00','Status':{status},
            'SurveryQurstion':{{'Elements':[
              {{'Id':'00000000-0000-0000-0000-0000000000e1','Type':'Label','LabelText':'About your work','Visibile':true}},
              {{'Id':'00000000-0000-0000-0000-0000000000e2','Type':'Text','LabelText':'Your team','AutomationID':'Team','Required':true,'Visibile':true}},
              {{'Id':'00000000-0000-0000-0000-0000000000e3','Type':'MultiLineText','LabelText':'Comments','AutomationID':'Comments','Visibile':true}},
              {{'Id':'00000000-0000-0000-0000-0000000000e4','Type':'Choice','LabelText':'Rating','Values':['Poor','Good'],'DefaultIndex':-1,'AutomationID':'Rating','Required':true,'Visibile':true}},
              {{'Id':'00000000-0000-0000-0000-0000000000e5','Type':'YesNo','LabelText':'Would you recommend us?','AutomationID':'Recommend','Visibile':true}},
              {{'Id':'00000000-0000-0000-0000-0000000000e6','Type':'Date','LabelText':'Joined on','AutomationID':'Joined','Visibile':true}},
              {{'Id':'00000000-0000-0000-0000-0000000000e7','Type':'Text','LabelText':'Old question','Visibile':false}}]}}}}{extra}]");

        /// <summary>The rows the server stored in a set, their dates as written.</summary>
        protected static JArray Stored(string set)
        {
            var path = Path.Combine(BackendFolder, set + ".json");
            return File.Exists(path) ? (JArray)JToken.ReadFrom(new JsonTextReader(new StringReader(File.ReadAllText(path))) { DateParseHandling = DateParseHandling.None }) : new JArray();
        }
    }
}
