using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using pelrivik.SmartService.MobileDTOs;
using pelrivik.XamUtils.Reposiory;
using pelrivik.XamUtils.Settings;
using Xunit;

namespace pelrivik.Core.Tests
{
    public class ServiceApiTests : AppTest
    {
        /// <summary>
        /// The time is Utc, so the checkpoints below come out in Z time whatever the machine's
        /// zone.
        /// </summary>
        private static readonly DateTime Ten = new DateTime(2026, 12, 1, 10, 0, 0, DateTimeKind.Utc);

        [Fact]
        public async Task Pull_stores_rows_moves_the_checkpoint_and_deletes_rows_the_server_retires()
        {
            using var server = new Listener();
            // The base URL is null and BackendUrl is set only on the next line. The request still
            // reaches the listener, so the backend address is read when the call is made.
            var townships = new ServiceApi<Township, long>(null, "TownshipApi", "localstore.db3");
            SheshaAppSettings.BackendUrl = server.Url;
            SheshaAppSettings.Token = "tok";
            server.Reply = _ => (200, JsonConvert.SerializeObject(new[]
            {
                new Township { Id = 1, Name = "Soweto", ParentAreaId = 3, LastUpdatedTimestamp = Ten },
                new Township { Id = 2, Name = "Alexandra", ParentAreaId = 3, LastUpdatedTimestamp = Ten.AddHours(-1) }
            }));

            // The first pull sends an empty lastUpdatedTime, and the query goes out as $filter
            // with %20 for the spaces.
            Assert.True(await townships.Pull("syncTownships", townships.CreateQuery().Where(t => t.ParentAreaId == 3)));

            // InactiveFlag makes this pull delete row 2 locally, which Get(2) confirms below.
            server.Reply = _ => (200, JsonConvert.SerializeObject(new[] { new Township { Id = 2, InactiveFlag = true, LastUpdatedTimestamp = Ten.AddHours(1) } }));
            Assert.True(await townships.Pull("syncTownships"));
            server.Reply = _ => (200, "[]");
            // An empty reply makes Pull return false. The checkpoint it sends still comes from the
            // previous pull.
            Assert.False(await townships.Pull("syncTownships"));

            Assert.Equal("/api/TownshipApi/GetAll/?$format=json&$filter=ParentAreaId%20eq%203&lastUpdatedTime=", server.Requests[0].Url);
            // The checkpoint is the newest row's time minus 1h59m: 10:00Z gives 08:01Z here, and
            // 11:00Z gives 09:01Z in the next request. The filter is sent only with the pull that
            // passed it.
            Assert.Equal("/api/TownshipApi/GetAll/?$format=json&lastUpdatedTime=2026-12-01T08:01:00Z", server.Requests[1].Url);
            Assert.Equal("/api/TownshipApi/GetAll/?$format=json&lastUpdatedTime=2026-12-01T09:01:00Z", server.Requests[2].Url);
            Assert.Equal("Bearer tok", server.Requests[0].Headers["Authorization"]);
            Assert.Equal("Soweto", (await townships.GetAll()).Single().Name);
            Assert.Null(await townships.Get(2));
        }

        [Fact]
        public async Task Saves_and_deletes_go_to_the_server_first_and_a_refusal_leaves_the_table_alone()
        {
            using var server = new Listener();
            SheshaAppSettings.BackendUrl = server.Url;
            var townships = new ServiceApi<Township, long>(server.Url, "TownshipApi", "localstore.db3");

            // The server gives the new row its Id, 9, and the saved object takes the server's
            // copy.
            server.Reply = r => (200, r.Body.Replace("\"Id\":0", "\"Id\":9"));
            var saved = await townships.AddOrUpdate(new Township { Name = "Soweto" });
            server.Reply = _ => (500, "boom");
            // A 500 reply gives null and stores nothing, which is why the table ends up empty.
            var refused = await townships.AddOrUpdate(new Township { Id = 4, Name = "Diepsloot" });
            var notDeleted = await townships.Delete(saved);
            server.Reply = _ => (200, "true");
            var deleted = await townships.Delete(saved);

            Assert.Equal(9, saved.Id);
            Assert.Null(refused);
            Assert.False(notDeleted);
            Assert.True(deleted);
            // Both saves are POSTs, and each delete uses the Id the server assigned.
            Assert.Equal(new[] { "POST /api/TownshipApi/AddOrUpdate", "POST /api/TownshipApi/AddOrUpdate", "DELETE /api/TownshipApi/Delete/9", "DELETE /api/TownshipApi/Delete/9" },
                server.Requests.Select(r => r.Method + " " + r.Url));
            Assert.Empty(await townships.GetAll());
        }
    }
}
