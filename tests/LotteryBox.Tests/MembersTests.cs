/*
 * Exercises members mostly through the text device returned by AppHost.Start: adding and
 * validating members, adding them to a pool, then listing, searching, emailing and inviting them.
 * Other tests build view models directly on the main thread and run the queued work with a "show"
 * command. The remaining tests cover the pools page filtered by primary game, ContactItem
 * validation, and the member and pool databases with their payment records. AddMember and
 * TypeQuickly act on the shared device and return the screen text for the assertions.
 */
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Database;
using LotteryBox.Models;
using Xamarin.Forms.Platform.iOS;
using Xunit;

namespace LotteryBox.Tests
{
    public class MembersTests
    {
        /// <summary>
        /// Opens the add-member form, fills in the name and email, taps Save and returns the
        /// resulting screen. On a valid entry that is the pools list; otherwise the form stays open
        /// with its validation message.
        /// </summary>
        static string AddMember(TextDevice device, string name, string email)
        {
            device.Do("tap Add Member");
            device.Do("type MemberName " + name);
            device.Do("type MemberEmail " + email);
            return device.Do("tap Save");
        }

        /// <summary>Types each text into the search bar of the page on top before the device's loop turns, as quick typing does</summary>
        static string TypeQuickly(TextDevice device, params string[] texts)
        {
            var page = Xamarin.Forms.Application.Current.VisiblePage;
            // The visible page may be a TabbedPage whose current tab holds the navigation stack.
            // The cast takes the page on top of that stack and throws if the tab, or the page
            // itself, is not a NavigationPage.
            page = ((Xamarin.Forms.NavigationPage)((page as Xamarin.Forms.TabbedPage)?.CurrentPage ?? page)).CurrentPage;
            // Every Text change is made before any device command, so the search work each change
            // starts is queued together. The final "show" runs the queued work.
            foreach (var text in texts)
                page.FindByName<Xamarin.Forms.SearchBar>("searchBar").Text = text;
            return device.Do("show");
        }

        [Fact]
        public void MembersAreAddedEditedAddedToAPoolListedAndEmailed()
        {
            var device = AppHost.Start(out _);
            AppHost.CreatePool(device, "Office", "Pick 3");

            // "alice@example" has no top-level domain, so Save keeps the form open. Retyping only
            // the email then saves and returns to Pools, which shows the name was kept.
            var screen = AddMember(device, "Alice Smith", "alice@example");
            Assert.Contains("== Add Member ==", screen);
            Assert.Contains("Please make sure to enter a valid email", screen);
            device.Do("type MemberEmail alice@example.com");
            Assert.Contains("== Pools ==", device.Do("tap Save"));
            AddMember(device, "Bob", "bob@example.com");

            // Office is the only pool, so row 0 selects it and the following tap acts on it.
            device.Do("row nativeListView 0");
            screen = device.Do("tap Add Members");
            Assert.Contains("== Add member to Office ==", screen);
            Assert.Contains("0. Alice Smith · alice@example.com · [Edit]", screen);
            Assert.Contains("1. Bob · bob@example.com · [Edit]", screen);

            // Two rows each have an Edit button. The check below shows that the tapped one
            // belonged to row 0.
            device.Do("tap Edit");
            device.Do("type MemberName Alice Jones");
            screen = device.Do("tap Save");
            Assert.Contains("0. Alice Jones · alice@example.com · [Edit]", screen);

            // Only Alice is selected and added. This is why the pool later lists one member and
            // why Add Members then offers only Bob.
            device.Do("row memberList 0");
            Assert.Contains("ALERT Member(s) added", device.Do("tap Add"));
            device.Do("answer ok");

            device.Do("row nativeListView 0");
            screen = device.Do("tap Members");
            Assert.Contains("== Office's members ==", screen);
            Assert.Contains("list memberList: 1 rows", screen);
            Assert.Contains("0. Alice Jones · alice@example.com", screen);
            // Two quick searches leave one row, so the results of the first search are not added
            // on top of those from the second.
            Assert.Contains("list memberList: 1 rows", TypeQuickly(device, "A", "Al"));
            device.Do("tap Close");

            device.Do("row nativeListView 0");
            Assert.Contains("list memberList: 1 rows\n  0. Bob", device.Do("tap Add Members"));
            Assert.Contains("list memberList: 1 rows", TypeQuickly(device, "B", "Bo"));
            device.Do("back");

            device.Do("row nativeListView 0");
            device.Do("tap Email Members");
            device.Do("pick poolPickerView Office");
            device.Do("type subjectEntry Draw tonight");
            // The mail goes only to Alice, the pool's one member. The mail composer appears as an
            // alert that is answered with Send.
            Assert.Contains("ALERT Mail to alice@example.com: Draw tonight", device.Do("tap Send"));
            Assert.Contains("ALERT Email Members: Mail sent", device.Do("answer Send"));
            device.Do("answer OK");
            device.Do("back");

            device.Do("row nativeListView 0");
            screen = device.Do("tap Invite Members");
            Assert.Contains("list membersList: 1 rows\n  0. Bob - bob@example.com", screen);
            // The first tap on Bob sends the invite. The second tap gets the "invited or is a
            // member already" alert instead of a second invite.
            Assert.Contains("ALERT : The invite was sent.", device.Do("row membersList 0"));
            device.Do("answer OK");
            Assert.Contains("ALERT Invite: Bob has been invited or is a member already", device.Do("row membersList 0"));
            device.Do("answer OK");
        }

        [Fact]
        public void TheMemberViewModelsListTheBooksContactsAndLoadAgainAfterAFailedLoad()
        {
            var device = AppHost.Start(out _);
            AppHost.CreatePool(device, "Office", "Pick 3");
            AddMember(device, "Bob", "bob@example.com");
            var pool = new PoolItemDetail { Id = 1 };

            ViewModels.AddMemberToPoolPageViewModel addToPool = null;
            // The view model is built on the main thread, and the "show" that follows runs the
            // queued work. Its private _MembersBag is then read by reflection to get the loaded
            // contacts.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => addToPool = new ViewModels.AddMemberToPoolPageViewModel(pool));
            device.Do("show");
            var contacts = (System.Collections.Generic.IEnumerable<ContactItem>)addToPool.GetType()
                .GetField("_MembersBag", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(addToPool);
            Assert.Equal(new[] { "Bob" }, contacts.Select(c => c.FullName.Trim()));

            // a load that fails (no pool chosen yet) leaves the feed free to load again
            var feed = new ViewModels.FeedMembersPageViewModel();
            Task load = null;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => load = feed.GetMembersAsync());
            device.Do("show");
            // The first load fails because no pool is selected. The same view model then loads
            // once a pool is set.
            Assert.True(load.IsFaulted);
            feed.SelectedPoolItemDetail = pool;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => load = feed.GetMembersAsync());
            device.Do("show");
            Assert.Equal(new[] { "Bob" }, feed.MembersBag.Select(m => m.Name));
        }

        [Fact]
        public void ThePoolsPageFollowsThePrimaryGame()
        {
            var device = AppHost.Start(out _);
            // Pools are created in the order Office then Family, and the Primary Game list shows
            // the games in that order.
            AppHost.CreatePool(device, "Office", "Pick 3");
            AppHost.CreatePool(device, "Family", "Lotto 6/42");

            var screen = device.Do("tap Primary Game");
            Assert.Contains("0. Pick 3", screen);
            Assert.Contains("1. Lotto 6/42", screen);

            // Choosing row 1 makes Lotto 6/42 the primary game, and the pools list then shows only
            // the Family pool of that game.
            screen = device.Do("row VehiclesListView 1");
            Assert.Contains("Primary game: Lotto 6/42", screen);
            Assert.Contains("list nativeListView: 1 rows\n  0. Family · Lotto 6/42", screen);

            Assert.Contains("1. Lotto 6/42 · (primary game)", device.Do("tap Primary Game"));
        }

        [Fact]
        public void AMemberNeedsANameAndAValidEmailWhenOneIsGiven()
        {
            // Validate runs twice, so repeated errors would show up as "message|message". Only the
            // first line of each message is compared.
            string Error(string name, string email)
            {
                var member = new ContactItem { Name = name, Email = email };
                member.Validate();
                member.Validate();
                return string.Join("|", member.Errors.Values.SelectMany(m => m).Select(m => m.Message.Split('\n')[0]));
            }

            // A name made only of spaces counts as missing. An empty email passes because the
            // email is checked only when given, while an address containing a space fails.
            Assert.Equal("Member name is required", Error(" ", null));
            Assert.Equal("Please make sure to enter a valid email capable of receiving email messages.", Error("Bob", "bob@example"));
            Assert.Equal("Please make sure to enter a valid email capable of receiving email messages.", Error("Bob", "bob smith@example.com"));
            Assert.Equal("", Error("Bob", ""));
            Assert.Equal("", Error("Bob", "bob@example.com"));
        }

        [Fact]
        public async Task AMemberJoinsAPoolByItsPaymentAndIsFoundByName()
        {
            // Works on the store and databases directly, without the UI. The pool's contribution
            // cost is 5.
            var store = await AppHost.NewStore();
            var poolId = await store.AddPoolItem(new PoolItem { Name = "Office", GameName = "Pick 3", ContributionCost = 5 });
            var alice = new ContactItem { Name = "Alice  van Dam", Email = "alice@example.com" };
            await store.AddContact(alice);
            await store.AddContact(new ContactItem { Name = "Bob" });

            // The double space in "Alice  van Dam" is stored as one space, and the search "van"
            // matches the middle of the name.
            Assert.Equal("Alice van Dam", (await MemberDatabase.Instance.GetMembers("van")).Single().Name);
            Assert.Equal(2, (await MemberDatabase.Instance.GetMembers()).Count);

            await PoolDatabase.Instance.AddMemberToPool(new[] { alice }, poolId);
            var payments = (await store.GetPoolMembers(poolId)).ToList();
            // Joining the pool records two payments, each for the contribution cost of 5: a Debit
            // tied to Alice and a Credit with no contact.
            Assert.Equal(new[] { ("Debit", (int?)alice.Id, 5m), ("Credit", null, 5m) }, payments.Select(p => (p.Type, p.ContactId, p.Amount)));
            // The total counts Alice once, even though she has two payment rows.
            Assert.Equal(1, await store.GetTotalPoolMember(poolId));
            Assert.Equal("Alice van Dam", (await PoolDatabase.Instance.GetMembersForPool(poolId)).Single().Name);
            // Bob is a contact but not a pool member, so a name search within the pool finds
            // nothing.
            Assert.Empty(await PoolDatabase.Instance.GetMembersForPool(poolId, "Bob"));
        }
    }
}
