/*
 * Shows one news article chosen by the ID query value. Bind validates the ID and loads the item.
 * It counts the view by incrementing Hits and saving the item, then fills the title, author, date,
 * hit and content Literals. SEO settings are applied on every request, the binding only on first
 * load.
 */
namespace Web
{
    using DomainModel.Entities;
    using MIROVIA.AF.Persistence;
    using HT.DNTRequest;
    using MIROVIA.PageBase;
    using MIROVIA.Services;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Utility;

    public class NewsDetail : PageBase
    {
        private int _id;
        protected HtmlForm form1;
        protected Controls.Top top;
        protected Controls.Head head;
        protected Literal ltAddtime;
        protected Literal ltAuthor;
        protected Literal ltHits;
        protected Literal ltNewsContent;
        protected Literal ltTitle;
        protected Literal ltTitle2;
        protected Controls.Right2 Right;
        protected Controls.bottom Bottom;
        protected string _Title = string.Empty;

        protected void Bind()
        {
            this._id = DNTRequest.GetQueryInt("ID", 0);
            // An ID below 1, including the default 0, alerts and redirects to the list.
            // Response.End then stops the page, so the lookups below never run.
            if (this._id < 1)
            {
                Jscript.AlertAndRedirect("参数异常", "NewsList.aspx");
                base.Response.End();
            }
            News news = NewsService.Instance().GetDetail(this._id);
            if (news == null)
            {
                Jscript.AlertAndRedirect("新闻不存在或已经被删除", "NewsList.aspx");
                base.Response.End();
            }
            // Hits is incremented and persisted before the labels are filled, so the count on
            // display includes the current view.
            news.Hits++;
            PersistenceService.Instance().Update(news);
            this.ltAddtime.Text = news.AddTime.ToShortDateString();
            this.ltTitle.Text = news.Title.ToString();
            this._Title = news.Title.ToString();
            this.ltTitle2.Text = news.Title.ToString();
            this.ltAuthor.Text = news.Author.ToString();
            this.ltHits.Text = news.Hits.ToString();
            // Relative /Upload/ paths in the content are rewritten to an absolute upload host
            // before NewsKeywordService processes the text.
            this.ltNewsContent.Text = NewsKeywordService.Instance().ChangeNewsKeyword(news.NewsContent.ToString().Replace("/Upload/", "http://admin.tutor-site.example/Upload/"));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(this.Page);
            if (!this.Page.IsPostBack)
            {
                this.Bind();
            }
        }
    }
}
