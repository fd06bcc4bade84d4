using System;
using System.Collections.Generic;
using System.Linq;
using pelrivik.Tests;

namespace pelrivik.Weather.Tests
{
    /// <summary>The app with the weather module, and three days and two hours of forecast on the weather host.</summary>
    public abstract class WeatherTest : AppTest
    {
        protected override IEnumerable<Type> Modules => base.Modules.Append(typeof(WeatherModule));

        /// <summary>
        /// xUnit builds a new instance per test, so each test starts with this data on the host.
        /// </summary>
        protected WeatherTest()
        {
            WriteBackend("WeatherDaily.json", @"[
              {'City':'305605','Date':'2026-05-01T07:00:00','Temperature':{'Minimum':{'Value':18.5,'Unit':'C'},'Maximum':{'Value':29,'Unit':'C'}},'Day':{'Icon':1,'IconPhrase':'Sunny'},'Night':{'Icon':33,'IconPhrase':'Clear'}},
              {'City':'305605','Date':'2026-05-02T07:00:00','Temperature':{'Minimum':{'Value':17,'Unit':'C'},'Maximum':{'Value':24,'Unit':'C'}},'Day':{'Icon':12,'IconPhrase':'Showers'},'Night':{'Icon':12,'IconPhrase':'Showers'}},
              {'City':'305605','Date':'2026-05-03T07:00:00','Temperature':{'Minimum':{'Value':16,'Unit':'C'},'Maximum':{'Value':22,'Unit':'C'}},'Day':{'Icon':15,'IconPhrase':'Thunderstorms'},'Night':{'Icon':7,'IconPhrase':'Cloudy'}}]");
            // The first hour's phrase is a parameter so that a test can change it and see whether
            // the page fetched again.
            WriteHourly("Mostly sunny");
        }

        /// <summary>
        /// In the $@ string, doubled braces give literal JSON braces, and only {firstPhrase} is
        /// interpolated.
        /// </summary>
        protected static void WriteHourly(string firstPhrase) => WriteBackend("WeatherHourly.json", $@"[
              {{'City':'305605','DateTime':'2026-05-01T07:00:00','WeatherIcon':2,'IconPhrase':'{firstPhrase}','Temperature':{{'Value':19,'Unit':'C'}}}},
              {{'City':'305605','DateTime':'2026-05-01T08:00:00','WeatherIcon':3,'IconPhrase':'Partly sunny','Temperature':{{'Value':21.5,'Unit':'C'}}}}]");
    }
}
