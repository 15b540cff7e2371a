/*
 * Keeps page view state on the server rather than in the page. On save, it serializes the state
 * with ObjectStateFormatter, writes it both to a file under App_Data/ViewState and to the cache,
 * and hands only a generated identifier to the base class to persist. On load, the base class
 * returns that identifier, and the content is looked up in the cache first and the file second.
 * Both paths resolve the file through GetViewStateFileName. The page also measures the time from
 * Init to Render and appends it after the rendered output.
 */
using System;
using System.Web;
using System.Web.UI;
using System.IO;

namespace MIROVIA.PageBase
{
    //继承自Page
    public class PageBase : System.Web.UI.Page
    {
        /// <summary>
        /// Public so other code can read the duration; it is assigned only in Render.
        /// </summary>
        public TimeSpan execTime;
        DateTime startTime;

        protected override object LoadPageStateFromPersistenceMedium()
        {
            //父类的方法，创建一个由两项组成的集合，该集合表示通过跨请求使用的视图状态构成的页状态及一个 ID。布局方式是，第一个位置的项是默认函数基类的功能，第二个位置的项是基类是用于保存视图状态的存储介质的 ID。
            System.Web.UI.Pair objViewStateWithSessionID = (System.Web.UI.Pair)base.LoadPageStateFromPersistenceMedium(); 
           
            //取得最后一项即基类中保存视图状态的ID
            // Mono hands the identifier back in the first position
            string viewSession = (string)(objViewStateWithSessionID.Second ?? objViewStateWithSessionID.First);

            //通过viewSession从缓存中读取保存视图状态的字符串，如果为空则从文件中读取
            string Content = (string)Cache[viewSession];
            // A cache miss, such as after eviction, falls back to the file written at save time,
            // so the file must outlive the cache entry.
            if (Content == null)
            {
                string fileName = GetViewStateFileName(viewSession); 
                //从文件读取字符串
                Content = File.ReadAllText(fileName); 
            }
            ObjectStateFormatter objectStateFormatter = new ObjectStateFormatter();
            //将存储的字符串反序列化，还原为视图状态
            return objectStateFormatter.Deserialize(Content);
        }

        protected override void SavePageStateToPersistenceMedium(object state)
        {
            //将序列化时使用的格式类的实例进行了创建，数据保存由它的方法提供，参数state为当前实例化的状态。
            ObjectStateFormatter objectStateFormatter = new ObjectStateFormatter();  
             
            //Serialize方法将对象图序列化为字符串,包含原始页面的所有数据
            string Content = objectStateFormatter.Serialize(state);

            // 以当前时间刻度与哈希码之和作为视图状态的标识
            string viewSession = (DateTime.Now.Ticks + GetHashCode()).ToString();

            //将页面中所有信息，写入一个以viewSession为名称的文件,即将视图状态写入文件
            string fileName = GetViewStateFileName(viewSession);
            // The file is written before the base call, so the identifier sent out already has
            // content behind it.
            File.WriteAllText(fileName, Content);  

            //将存储视图状态的字符串写入缓存，并指定保存视图状态的标识为viewSession
            Cache.Insert(viewSession , Content); 

           
            //调用基类的这个方法，将保存视图状态标识viewSession传递给基类，以使基类将该标识添加到页的集合字典中，将该标识保存到集合字典的第二个位置
            base.SavePageStateToPersistenceMedium(viewSession);
        }  

        //根据视图状态标识取得其文件路径，路径必须位于视图状态文件夹之内
        private string GetViewStateFileName(string viewSession)
        {
            string baseDir = Path.GetFullPath(Path.Combine(Request.PhysicalApplicationPath, "App_Data/ViewState/"));
            // The trailing separator makes the prefix check below match only entries inside the
            // folder, not a sibling such as "ViewStateX".
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            string fileName = Path.GetFullPath(Path.Combine(Request.PhysicalApplicationPath, "App_Data/ViewState/" + viewSession));
            // Rejects with HTTP 400 any identifier that resolves outside the folder, such as
            // "../x", or to the folder itself, such as an empty identifier.
            if (!fileName.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || fileName.Length == baseDir.Length)
            {
                throw new HttpException(400, "Invalid view state identifier.");
            }
            return fileName;
        }

        private void Page_Init(object sender, EventArgs e)
        {
            startTime = DateTime.Now;
        }
        protected override void Render(HtmlTextWriter writer)
        {
            // 计算从页面初始化到渲染的执行时间;
            execTime = DateTime.Now - startTime;
            // 调用下一级渲染器显示所有具有服务器控件的页面;
            base.Render(writer);
            // Written after base.Render, so the timing text appears after the page's markup.
            Response.Write("页面加载的时间" + execTime.TotalMilliseconds.ToString() + " 毫秒");
        }
    }
}
