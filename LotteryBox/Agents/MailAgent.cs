/*
 * Declares the public MailAgent class in LotteryBox.Agents without any members.
 */
using System.Net.Mail;
using Microsoft.CSharp.RuntimeBinder;

namespace LotteryBox.Agents
{
    using System.Net.Mail;
    using Common;

    public class MailAgent
    {
    }
}
