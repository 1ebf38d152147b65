/*
 * Carries one app message for display, with its title, text, category, dates and read state. Some
 * properties are second names over the same fields: AppMessageID reads and writes the id behind
 * Id, CategoryID the value behind ContentType, and PostDate the date behind NotificationDate. The
 * properties at the end are independent auto-properties.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Essentials;
using LotteryBox.Data.Models;

namespace LotteryBox.Models
{
    public class AppMessageItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public virtual void OnPropertyChanged(string propertyName)
        {
        }
        int id;
        public int Id { get => id; set { id = value; } }
        string title;
        public string Title { get => title; set { title = value; } }
        string message;
        public string Message { get => message; set { message = value; } }
        bool isNotify;
        public bool IsNotify { set { isNotify = value; } }
        DateTime notificationDate;
        public DateTime NotificationDate { get => notificationDate; set { notificationDate = value; } }
        int contentType;
        public int ContentType { get => contentType; set { contentType = value; } }
        public Color SymbolForeground { set { } }
        bool _IsRead;
        public bool IsRead { get => _IsRead; set { _IsRead = value; } }
        public AppMessageItem() {}

        // The names the messages list (AppMessagesViewModel) gives the same values
        public int AppMessageID { get => id; set => id = value; }
        /// <summary>
        /// Setting CategoryID to 3 makes ContentType return 3 as well, since both use contentType.
        /// </summary>
        public int CategoryID { get => contentType; set => contentType = value; }
        public DateTime PostDate { get => notificationDate; set => notificationDate = value; }
        /// <summary>
        /// These auto-properties keep their own storage and are not linked to any field above.
        /// </summary>
        public string CategoryName { get; set; }
        public string LotteryGameName { get; set; }
        public int AppID { get; set; }
        public int GameID { get; set; }
        public DateTime ExpireDate { get; set; }
    }
}
