using System.Net.Mail;
using LotteryBox.Contracts;
using LotteryBox.Messages;
using FormsToolkit;
using Microsoft.CSharp.RuntimeBinder;

namespace LotteryBox.Agents
{
    using System.Net.Mail;
    using Common;

    public class MailAgent
    {
    }
}
