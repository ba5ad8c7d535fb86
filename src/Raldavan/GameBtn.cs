/*
 * Image button for the lobby: it swaps its background among the normal, hover and pressed images
 * as the mouse moves, and draws optional centred text on top. Painting runs the shared
 * RoundFormPainter.PaintBtn handler first and the text after it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Raldavan
{
    /// <summary>
    /// 图片按钮：鼠标经过、按下、离开时切换背景图，并居中显示文字
    /// </summary>
    public class GameBtn : UserControl
    {
        public Font btn_Font { get; set; }
        public string btn_Text { get; set; }
        public Image ImgNomal { get; set; }
        public Image ImgOver { get; set; }
        public Image ImgDown { get; set; }

        public GameBtn()
        {
            this.DoubleBuffered = true;
            this.Paint += new PaintEventHandler(RoundFormPainter.PaintBtn);
        }

        private void SetImage(Image img)
        {
            // A null image keeps the current background, so any state left unset shows the last
            // image.
            if (img != null)
            {
                this.BackgroundImage = img;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            SetImage(ImgOver);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            SetImage(ImgNomal);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            SetImage(ImgDown);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing inside the button goes back to the hover image, and releasing outside goes
            // back to the normal one.
            SetImage(this.ClientRectangle.Contains(e.Location) ? ImgOver : ImgNomal);
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint raises Paint, so PaintBtn draws before the text and the text stays on
            // top.
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(btn_Text))
            {
                TextRenderer.DrawText(e.Graphics, btn_Text, btn_Font ?? this.Font, this.ClientRectangle, this.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
