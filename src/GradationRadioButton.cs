/*
 * Radio button that GradationControl draws as a rounded tile instead of a round glyph. It shows
 * the gradient and white text only while checked, and otherwise the control's BackColor with
 * colored text. Its appearance properties are forwarded to the shared helper, which repaints on
 * every change.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
	/// <summary>
	/// Summary description for GradationRadioButton.
	/// </summary>
	public class GradationRadioButton : RadioButton
	{
		private GradationControl gradation;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Standard constructor
		/// </summary>
		public GradationRadioButton()
		{
			// Must come before InitializeComponent, because setting Size there raises OnResize,
			// which reads the helper's region.
			gradation = new GradationControl(this);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Suppresses the background pass; OnPaint fills every pixel itself.
			SetStyle(ControlStyles.Opaque, true);
		}
		#region Extended Properties
		/// <summary>
		/// Routed through the helper, which passes the parameters on unchanged.
		/// </summary>
		protected override CreateParams CreateParams => GradationControl.CreateParams(base.CreateParams);
		[
		Browsable(true),
		Description("角丸の半径"),
		Category("Appearance")
		]
		public int Radius
		{
			get => gradation.Radius;
			set => gradation.Radius= value;
		}
		[
		Browsable(true),
		Description("ボタンの縁の表示"),
		Category("表示")
		]
		public bool DisplayBorder
		{
			get => gradation.DisplayBorder;
			set => gradation.DisplayBorder= value;
		}
		[
		Browsable(true),
		Description("ボタンの縁の色"),
		Category("表示")
		]
		public Color BorderColor
		{
			get => gradation.BorderColor;
			set => gradation.BorderColor= value;
		}

		[
		Browsable(true),
		Description("チェック時のイメージ"),
		Category("表示")
		]
		public Image CheckedImage
		{
			// Drawn at the left edge while checked. UnCheckedImage is used otherwise, and nothing
			// is drawn when the chosen image is null.
			get => gradation.CheckedImage;
			set => gradation.CheckedImage = value;
		}

		[
		Browsable(true),
		Description("チェックが外れている時のイメージ"),
		Category("表示")
		]
		public Image UnCheckedImage
		{
			get => gradation.UnCheckedImage;
			set => gradation.UnCheckedImage= value;
		}

		[
		Browsable(true),
		Description("グラデーション開始点の色"),
		Category("表示")
		]
		public Color ButtonForeColor
		{
			get => gradation.ButtonForeColor;
			set => gradation.ButtonForeColor= value;
		}

		[
		Browsable(true),
		Description("グラデーションの比率"),
		Category("表示")
		]
		public int GradationRate
		{
			get => gradation.GradationRate;
			set => gradation.GradationRate= value;
		}

		#endregion

		#region Overridden methods

		protected override void InitLayout() { base.InitLayout(); Region = gradation.GetRegion(); }
		protected override void OnResize(System.EventArgs e) { base.OnResize(e); Region = gradation.GetRegion(); }
		/// <summary>
		/// base.OnPaint is not called, so the standard round indicator never appears, and the
		/// checked state shows only through the fill and the image.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) => gradation.OnPaint(e);
		protected override void OnPaintBackground(PaintEventArgs pevent) => gradation.PaintBackground(pevent);
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // GradationRadioButton
            // 
            this.Name = "GradationRadioButton";
            this.Size = new System.Drawing.Size(150, 30);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
