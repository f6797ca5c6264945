/*
 * Sends a single HTML email through an SMTP server using a username and password, and reports
 * failure by returning false with the exception message in errMsg. A MailMessage is built from a
 * comma-separated To list, single optional Bcc and Cc addresses, a subject and a body, and is then
 * handed to an SmtpClient.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Net;

namespace CommLibrary
{
    public static class clSendMail
    {



        /// <summary>
        /// 发送邮件at QQ Mailservice.
        /// </summary>
        /// <param name="sMailAddr">邮箱地址</param>
        /// <param name="sMailPass">邮箱密码</param>
        /// <param name="sMailUser">邮箱用户</param>
        /// <param name="sMailServer">邮箱服务器</param>
        /// <param name="iMailPort">邮箱服务器端口</param>
        /// <param name="from">发件人</param>
        /// <param name="to">主   送</param>
        /// <param name="bcc">暗 送</param>
        /// <param name="cc">抄 送</param>
        /// <param name="subject">主 题</param>
        /// <param name="body">内 容</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public static bool SendMailMessageEx(string sMailAddr,string sMailPass, string sMailUser, string sMailServer, int iMailPort,  string from, string to, string bcc, string cc, string subject, string body,ref string errMsg)
        {
            string sMailAdd = "";
            string sMailPwd = "";
            //qq安全设置--账户通行密钥
            sMailAdd = sMailAddr;
            sMailPwd = sMailPass;

            string MailUser = sMailUser;
            string MailServer = sMailServer;
            int MailPort = iMailPort;

            // 邮件设置
            MailMessage mailMessage = new MailMessage();//电子邮件类 创建邮件消息


         
         
            // MailAddress throws on a null, empty or malformed address. This line and the
            // recipient lines below run outside the try block, so such errors reach the caller as
            // exceptions and are not reported through errMsg.
            mailMessage.From = new MailAddress(from);//这里需要注意，qq邮箱需要发件人邮箱和邮箱设置上的邮箱一致，否则会报错 设置发件人邮件地址

            string[] toList = to.Split(',');

            if (toList.Length>0)
            {
                for (int i = 0; i < toList.Length; i++)
                {
                    if (toList[i].Length>0)
                        mailMessage.To.Add(new MailAddress(toList[i]));//设置收件人邮件地址
                }
            }
            else
            {
                mailMessage.To.Add(new MailAddress(to));//设置收件人邮件地址
            }


           

            // Bcc and Cc are not split, so each must hold exactly one address.
            if (bcc!= null && bcc != String.Empty)
            {
                mailMessage.Bcc.Add(new MailAddress(bcc));//邮件抄送人(暗送)可选项
            }
            if (cc != null && cc != String.Empty)
            {
                mailMessage.CC.Add(new MailAddress(cc));//邮件抄送人(明送)可选项
            }
            
            mailMessage.Subject = subject;//邮件的标题

            mailMessage.Body = body;//邮件的内容

            // The body is sent as HTML, so plain-text line breaks will not show unless they are
            // written as markup.
            mailMessage.IsBodyHtml = true;//这表示如果邮件的内容是Html语句的话，可以执行该HTML脚本，一般情况下如果需要在邮件中插入脚本，这一条不能不写，切记！

            mailMessage.Priority = MailPriority.Normal;//这个是邮件的优先权：高、中、低 设置邮件的优先级别




            // 创建SMTP客户端
            SmtpClient mailClient = new SmtpClient(MailServer);//邮件服务器     创建客户端邮件服务
            mailClient.Port = MailPort;
            mailClient.Credentials = new NetworkCredential(MailUser,sMailPwd);
            // Only Send is guarded. Any failure it raises becomes errMsg, and the method returns
            // false.
            try
            {
                mailClient.Send(mailMessage);//发送邮件
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return false;
            }

            return true;


        }


    }

}
