/*
 * Serves a small verification image instead of page markup. Four random digits are stored in
 * Session["VNum"] and then drawn onto a 53x24 bitmap with fifty light-gray noise dots and a black
 * border. The result is written straight to the response as GIF bytes. The session value is set
 * before drawing, so the image and the session always hold the same string.
 */
namespace Lanletia
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Security.Cryptography;

    /// <summary>
    ///	验证码图片。
    /// </summary>
    public partial class gif : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            string VNum=RndNum(4);
			Session["VNum"]=VNum;
			// ValidateCode writes the image and ends the response, so nothing of the page markup
			// follows it.
			ValidateCode(VNum);
        }

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		///<summary>
		///生成带噪点效果的图片
		///</summary>
		/// <param name="vNum">验证码</param>
		private void ValidateCode(string vNum)
		{
			// Clearing first drops anything already buffered, so the output stream holds only the
			// GIF bytes.
			Response.Clear();
			//创建画布（矩形）
			Bitmap Bmp = new Bitmap(53, 24);
			//设置画刷
			SolidBrush sb = new SolidBrush(Color.FromArgb(203,73,10));
			//设置画笔
			Font f = new Font("Arial", 14, FontStyle.Bold );
			//创建图像类
			Graphics g = Graphics.FromImage(Bmp);
			//设置字符输出效果
			//指定为cleartype（可用于绘制高分辨率的文本）
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit; 
			//填充矩形填充款型
			g.Clear(Color.White);     
			//生成随机生成器
			Random random = new Random();
			int x, y;
			// Fifty 1x1 rectangles at random spots inside the bitmap; a pen width of 0 draws them
			// one pixel wide.
			for(int i = 0; i < 50; i++)
			{
				x = random.Next(Bmp.Width);
				y = random.Next(Bmp.Height);        
				g.DrawRectangle(new Pen(Color.LightGray, 0), x, y, 1, 1);
			}       
			//在画布上绘制字符串
			g.DrawString(vNum, f, sb, 1, 1);
			//画一个边框
			Pen p =new Pen(Color.Black , 2);
			// The border uses the full bitmap size with a 2-pixel pen, so part of the stroke falls
			// outside the canvas.
			g.DrawRectangle(p, 0, 0, Bmp.Width, Bmp.Height);
			//保存画布
			Bmp.Save(Response.OutputStream,ImageFormat.Gif);
			//释放GDI 资源
			sb.Dispose();
			// The drawing objects are disposed once the GIF is written; the pen objects are not.
			f.Dispose();
			g.Dispose();
			Bmp.Dispose();
			Response.End();
		}
		#region 随机生成n位数字
		/// <summary>
		/// Builds vCodeNum digits; each takes four fresh bytes from the cryptographic generator,
		/// reads them as a uint and takes the value mod 10, so a value of 1234567 gives "7". A
		/// count of zero or less returns an empty string.
		/// </summary>
		public string RndNum(int vCodeNum)
		{
			//随机数字模板 
			string[] Num = new string[]{"0","1","2","3","4","5","6","7","8","9"};
			string vNumber="";
			int l=Num.Length;
			using (RandomNumberGenerator Rnd = RandomNumberGenerator.Create())
			{
				byte[] buffer = new byte[4];
				for(int i=1;i<=vCodeNum;i++)
				{
					Rnd.GetBytes(buffer);
					vNumber+=Num[BitConverter.ToUInt32(buffer, 0) % (uint)l];
				}
			}
			return vNumber;
		}

        #endregion
    }
}
