/*
 * Shows stored app messages and writes changes to them back to the platform database.
 * GetNotifications reads every AppMessage row and adds the category name and lottery game name
 * from the app-wide lists. It sorts the rows into NotificationsBag and sets the flags that switch
 * between the list and an empty state. Because the message text is stored in two columns, the text
 * is joined when read and split again when saved. Other methods delete one message by ID or mark
 * every message as read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;

using LotteryBox;
using LotteryBox.Controls;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Views;
using LotteryBox.Helpers;
using LotteryBox.Models;

namespace LotteryBox.ViewModels {
  public class AppMessagesViewModel : ViewModelBase {
    #region :: Private Members ::
    #region __Fields__
    bool _NoNotificationsFound;
    bool _IsShowControls;
    string _Message;
    #endregion
    #region __Collections__
    ObservableRangeCollection<AppMessageItem> _NotificationsBag;
    #endregion
    #endregion
    #region :: Public Members ::
    #region __Properties__
    #region _Collections_
    public ObservableRangeCollection<AppMessageItem> NotificationsBag {
      get { return _NotificationsBag; }
      set { _NotificationsBag = value; OnPropertyChanged(); }
    }
    /// <summary>
    /// Only GetNotifications sets this, and only to true, when the table has no rows.
    /// </summary>
    public bool NoNotificationsFound {
      get { return _NoNotificationsFound; }
      set { _NoNotificationsFound = value; OnPropertyChanged(); }
    }
    public bool IsShowControls {
      get { return _IsShowControls; }
      set { _IsShowControls = value; OnPropertyChanged(); }
    }
    public string Message {
      get { return _Message; }
      set { _Message = value; OnPropertyChanged(); }
    }
    #endregion
    #endregion
    #endregion

    public AppMessagesViewModel() { }

    async Task<int> GetListCount() {
      var database = await PlatformStore.GetDatabase();
      // The table is created before counting so the query has a table to read from before any
      // message has been stored.
      database.CreateTable<AppMessage>();

      return await database.Table<AppMessage>().CountAsync();
    }

    public async Task GetNotifications() {
      var database = await PlatformStore.GetDatabase();
      database.CreateTable<AppMessage>();
      var listAsync = await database.Table<AppMessage>().ToListAsync();

      // When there are no rows, NotificationsBag keeps whatever it held before.
      if (listAsync.Count == 0) {
        IsShowControls = false;
        NoNotificationsFound = true;
      }
      else {
        IsShowControls = true;
        var set = new List<AppMessageItem>();
        // A category with no match gives a null CategoryName, while a missing game gives an empty
        // name. Message joins the two stored text columns back into one string.
        listAsync.ForEach(tw => set.Add(new AppMessageItem() {
            AppMessageID = tw.AppMessageID,
            Title = tw.Title,

            CategoryID = tw.CategoryID,
            CategoryName = App.Categories.Where(tx => tx.CategoryID == tw.CategoryID).Select(ty => ty.CategoryName).FirstOrDefault(),
            LotteryGameName = App.GameInfos.Where(
              tx => tx.AppID == tw.AppID 
              && tx.GameID == tw.GameID)
              .Select(ty => ty.LotteryGameName).FirstOrDefault() ?? string.Empty,

            AppID = tw.AppID,
            GameID = tw.GameID,
            Message = tw.MessageDetail + tw.MessageDetail1,
            PostDate = tw.PostDate,
            ExpireDate = tw.ExpireDate,
            IsRead = tw.IsRead
          }));
        // Newest PostDate comes first, and equal dates put the higher ID first. For example, IDs 4
        // and 7 posted at the same time list 7 before 4.
        NotificationsBag = set.OrderByDescending(o => o.PostDate)
            .ThenByDescending(o => o.AppMessageID).ToObservableRange();
      }
    }

    public async Task DeleteUsedMessage(AppMessageItem item) {
      var database = await PlatformStore.GetDatabase();
      // Only AppMessageID is set on the object handed to DeleteAsync, so that value alone picks
      // the row.
      await database.DeleteAsync(new AppMessage() { AppMessageID = item.AppMessageID });
    }

    public async Task UpdateNotificationsAsync(AppMessageItem item) {
      // The text is split at 255 characters. A 300-character message stores its first 255
      // characters in MessageDetail and the remaining 45 in MessageDetail1. Text of 255 or fewer
      // characters, or null, leaves MessageDetail1 empty.
      var message = new AppMessage() {
        AppMessageID = item.AppMessageID,
        Title = item.Title,
        AppID = item.AppID,
        CategoryID = item.CategoryID,
        GameID = item.GameID,
        MessageDetail = item.Message == null || item.Message.Length <= 255 ? item.Message : item.Message.Substring(0, 255),
        MessageDetail1 = item.Message == null || item.Message.Length <= 255 ? string.Empty : item.Message.Substring(255),
        PostDate = item.PostDate,
        ExpireDate = item.ExpireDate,
        IsRead = item.IsRead
      };

      var database = await PlatformStore.GetDatabase();
      await database.UpdateAsync(message);
    }

    public async Task ExpireNotificationsAsync(AppMessageItem item) {
      // No expiry value is set here, so the stored result is whatever ExpireDate and IsRead the
      // item already carries.
      await UpdateNotificationsAsync(item);
    }

    /// <summary>Marks every message read: the user has seen the list.</summary>
    public async Task MarkAllRead() {
      var database = await PlatformStore.GetDatabase();
      // The table name is written as literal text and must match the table created for AppMessage.
      await database.ExecuteAsync("UPDATE AppMessage SET IsRead = 1");
    }
  }
}
