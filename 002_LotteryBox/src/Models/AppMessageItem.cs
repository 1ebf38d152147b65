using System;
using System.ComponentModel;
using Syncfusion.SfChart.XForms;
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
        public int Id { set { id = value; } }
        string title;
        public string Title { set { title = value; } }
        string message;
        public string Message { set { message = value; } }
        bool isNotify;
        public bool IsNotify { set { isNotify = value; } }
        DateTime notificationDate;
        public DateTime NotificationDate { set { notificationDate = value; } }
        int contentType;
        public int ContentType { set { contentType = value; } }
        public Color SymbolForeground { set { } }
        bool _IsRead;
        public bool IsRead { set { _IsRead = value; } }
        public AppMessageItem() {}
    }
}
