/*
 * Maps short request paths to real pages and runs them inside the same request with
 * Server.Execute. Send_Mail_<digits>, Teacher_<word characters> and News_<digits>, each followed
 * by a dot and more text, go to Send_Mail.aspx, TeacherDetail.aspx and NewsDetail.aspx with the
 * captured value as a query argument. Any other path raises a 404.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using Utility;
using MIROVIA.Services;

public class UrlRewriter : IHttpHandler, IReadOnlySessionState, IRequiresSessionState
{
    public UrlRewriter()
    { }


    public void ProcessRequest(HttpContext Context)
    {
        string RealPath = string.Empty;
        try
        {
            string Url = Context.Request.RawUrl;
            //此代码可分析出当前用户请求的文件的URL
            Regex reg_send_mail = new Regex(@"/Send_Mail_(\d+)\..+", RegexOptions.IgnoreCase);
            Regex reg_teacher = new Regex(@"/Teacher_(\w+)\..+", RegexOptions.IgnoreCase);
            Regex reg_news = new Regex(@"/News_(\d+)\..+", RegexOptions.IgnoreCase);



            // Matching starts at the last slash, so only the final path segment counts. For
            // example, /Teacher_12.htm becomes ~/TeacherDetail.aspx?ID=12. The checks run in
            // send-mail, teacher, news order.
            Match mat_sendmail = reg_send_mail.Match(Url, Url.LastIndexOf("/"));
            Match mat_teacher = reg_teacher.Match(Url, Url.LastIndexOf("/"));
            Match mat_news = reg_news.Match(Url, Url.LastIndexOf("/"));


            if (mat_sendmail.Success)
            {
                RealPath = "~/Send_Mail.aspx?TeacherNo=" + (mat_sendmail.Groups[1]).ToString();
                Context.Server.Execute(RealPath);
                return;
            }

            if (mat_teacher.Success)
            {
                RealPath = "~/TeacherDetail.aspx?ID=" + (mat_teacher.Groups[1]).ToString();
                Context.Server.Execute(RealPath);
                return;
            }


            if (mat_news.Success)
            {
                RealPath = "~/NewsDetail.aspx?ID=" + (mat_news.Groups[1]).ToString();
                Context.Server.Execute(RealPath);
                return;
            }


            throw new HttpException(404, "Not Found");

        }
        catch
        {
            throw;
        }
    }



    public bool IsReusable
    {
        get { return false; }
    }
}
