using System;
using System.Collections.Generic;
using System.Linq;
using pelrivik.Tests;

namespace pelrivik.Contacts.Tests
{
    /// <summary>The app with the contacts module, as ModuleLoaderSelection loads it.</summary>
    public abstract class ContactsTest : AppTest
    {
        protected override IEnumerable<Type> Modules => base.Modules.Append(typeof(ContactsModule));

        /// <summary>
        /// The server's company contacts: a nurse in Health, a clerk in Admin listed first by
        /// ListingIndex, and a guard without a department.
        /// </summary>
        protected static void WriteContacts() => WriteBackend("ContactApi.json", @"[
            {'Id':'11111111-1111-1111-1111-111111111111','Firstname':'Bo','Lastname':'Zulu','Title':'Nurse','Department':'Health','ListingIndex':'2',
             'CellPhoneNumber':'082 555 0101','TelephoneNumber':'011 555 0100','Email':'bo@example.org','Description':'Night shifts','LastUpdatedTimestamp':'2026-01-01T00:00:00Z'},
            {'Id':'22222222-2222-2222-2222-222222222222','Firstname':'Al','Lastname':'Young','Title':'Clerk','Department':'Admin','ListingIndex':'1','LastUpdatedTimestamp':'2026-01-01T00:00:00Z'},
            {'Id':'33333333-3333-3333-3333-333333333333','Firstname':'Cy','Lastname':'Xu','Title':'Guard','ListingIndex':'3','LastUpdatedTimestamp':'2026-01-01T00:00:00Z'}]");
    }
}
