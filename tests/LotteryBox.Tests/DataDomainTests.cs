/*
 * Checks the data-domain helpers with xUnit facts. The facts cover per-property validation
 * messages on ValidatableBase and on a HistoryItem ticket, the ForEach and Update enumerable
 * extensions, and batch edits on ObservableRangeCollection with the CollectionChanged events they
 * raise. They also cover the tasks returned by the messaging service's alerts and questions. Each
 * fact builds its own objects except the messaging fact, which starts the app host and must read
 * each alert with "show" before answering it through device.Do.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Extensions;
using LotteryBox.Helpers;
using LotteryBox.IContracts;
using LotteryBox.Messaging;
using LotteryBox.Models;
using LotteryBox.Validation;
using Xamarin.Forms;
using Xunit;

namespace LotteryBox.Tests
{
    public class DataDomainTests
    {
        /// <summary>
        /// A message type that is not a ValidationErrorMessage, so Validate keeps it while dropping
        /// the error messages for the same property.
        /// </summary>
        class Note : IValidationMessage
        {
            public string Message { get; set; }
        }

        [Fact]
        public void ValidationKeepsMessagesPerPropertyAndValidateDropsOnlyErrors()
        {
            var model = new ValidatableBase();
            model.RegisterProperty("Name", "Amount");
            model.AddValidationMessage(new ValidationErrorMessage("Name is required"), "Name");
            model.AddValidationMessage(new Note { Message = "Name is long" }, "Name");
            model.AddValidationMessage(new ValidationErrorMessage("Amount is required"), "Amount");
            model.AddValidationMessage(new ValidationErrorMessage("Amount is invalid"), "Amount");

            // Removing by text drops only the message with that exact text, leaving the other
            // Amount message in place.
            model.RemoveValidationMessage("Amount is required", "Amount");
            Assert.Equal("Amount is invalid", model.Errors["Amount"].Single().Message);
            // Clears the property's messages but keeps its entry, so Errors["Amount"] reads as an
            // empty list rather than a missing key.
            model.RemoveValidationMessages("Amount");
            Assert.Empty(model.Errors["Amount"]);
            // Validate drops the error message for Name and keeps the Note, so exactly one
            // message, "Name is long", is left.
            model.Validate();
            Assert.Equal("Name is long", model.Errors["Name"].Single().Message);
            // properties never registered get their list on the first message or removal
            model.RemoveValidationMessage("Date is required", "Date");
            model.RemoveValidationMessages("Time");
            model.AddValidationMessage(new ValidationErrorMessage("Pool is required"), "Pool");
            Assert.Empty(model.Errors["Date"]);
            Assert.Empty(model.Errors["Time"]);
            Assert.Equal("Pool is required", model.Errors["Pool"].Single().Message);

            // Ball 2 is 70, above MainBallMax 69, and ball 4 is empty, while balls 1 and 3 fall
            // inside 1 to 69. The ticket therefore collects two messages under the empty-string
            // key, in ball order.
            var ticket = new HistoryItem { GameType = 1, BallNumber1 = "5", BallNumber2 = "70", BallNumber3 = "12", BallNumber4 = "",
                MegaBallNumber = "3", PowerPlayNumber = "2" };
            ticket.Validate(new GameRule { MainBallMin = 1, MainBallMax = 69, PowerballBallMax = 26, MegaBallName = "Powerball" });
            Assert.Equal(new[] { "Ball 2 is invalid", "Ball 4 is required" }, ticket.Errors[""].Select(e => e.Message));
        }

        [Fact]
        public void EnumerableExtensionsActOnEachItemAndPairItemsWithUpdates()
        {
            var seen = new List<int>();
            new[] { 3, 1, 2 }.ForEach(seen.Add);
            Assert.Equal(new[] { 3, 1, 2 }, seen);

            var items = new[] { new DateModel(), new DateModel(), new DateModel() };
            // Update pairs items with the actions in order: the first item gets month 3 and the
            // second month 2. The third has no action and keeps the default DateTime, whose month
            // is 1.
            items.Update(d => d.Date = new DateTime(2026, 3, 3), d => d.Date = new DateTime(2026, 2, 2));
            Assert.Equal(new[] { 3, 2, 1 }, items.Select(d => d.Date.Month));
        }

        [Fact]
        public void RangeCollectionAddsRemovesAndReplacesWithOneNotification()
        {
            var bag = new ObservableRangeCollection<int>(new[] { 1, 2 });
            var changes = new List<NotifyCollectionChangedEventArgs>();
            bag.CollectionChanged += (s, e) => changes.Add(e);

            // One event is raised for the batch, and its NewItems hold only the three added items,
            // not the whole list.
            bag.AddRange(new[] { 3, 4, 5 });
            Assert.Equal(new[] { 3, 4, 5 }, changes.Last().NewItems.Cast<int>());
            bag.AddRange(new[] { 6 }, NotifyCollectionChangedAction.Reset);
            Assert.Equal(NotifyCollectionChangedAction.Reset, changes.Last().Action);
            // Move is refused as an AddRange action with ArgumentException, and the collection is
            // left unchanged.
            Assert.Throws<ArgumentException>(() => bag.AddRange(new[] { 7 }, NotifyCollectionChangedAction.Move));

            // Items absent from the collection, such as 9, are skipped, so only 2 is removed.
            bag.RemoveRange(new[] { 2, 9 });
            Assert.Equal(new[] { 1, 3, 4, 5, 6 }, bag);
            // Removing 1 and 3, which are not adjacent, is reported as Reset even though Remove
            // was requested, as the next assertion checks.
            bag.RemoveRange(new[] { 1, 3 }, NotifyCollectionChangedAction.Remove);
            Assert.Equal(NotifyCollectionChangedAction.Reset, changes.Last().Action);
            Assert.Equal(new[] { 4, 5, 6 }, bag);

            bag.ReplaceRange(new[] { 8, 9 });
            bag.Replace(10);
            Assert.Equal(new[] { 10 }, bag);
            // Six events so far: two from AddRange, two from RemoveRange, one from ReplaceRange
            // and one from Replace; the refused Move raised none.
            Assert.Equal(6, changes.Count);
            // 9 is already gone after Replace, so only 10 is removed and the collection ends
            // empty.
            bag.RemoveRange(new[] { 9, 10 }, NotifyCollectionChangedAction.Remove);
            Assert.Empty(bag);
        }

        [Fact]
        public async Task MessagesWaitForTheUserAndQuestionsReturnTheAnswer()
        {
            // Starting the app also fills DependencyService, which the repository lookup confirms.
            var device = AppHost.Start(out _);
            Assert.IsType<Repositories.GameItemDetailRepository>(DependencyService.Get<IGameItemDetailRepository>());

            // The returned task stays pending until the alert is answered through the device;
            // answering OK completes it with true.
            var shown = AppMessagingService.SendMessageNeutralAsync("Pool saved");
            Assert.Contains("ALERT : Pool saved [OK]", device.Do("show"));
            device.Do("answer OK");
            Assert.True(shown.IsCompleted && await shown);

            // A question shows Yes and No buttons, and its task yields false once No is tapped.
            var question = AppMessagingService.SendQuestion("Delete the pool?");
            Assert.Contains("ALERT Alert: Delete the pool? [Yes] [No]", device.Do("show"));
            device.Do("answer No");
            Assert.True(question.IsCompleted);
            Assert.False(await question);
        }
    }
}
