/*
 * Draws check boxes, radio buttons and push buttons as rounded, gradient-filled shapes. Each
 * wrapper control builds one GradationControl around itself, forwards its appearance properties to
 * it, and routes layout, resize and paint calls to it. The helper keeps the shared state (radius,
 * colors, images, hover flag) and repaints the owner whenever any of it changes. On every resize
 * the owner's Region is rebuilt from the same rounded path that OnPaint fills, so the clipped
 * window and the drawn shape match.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DentoriKun
{
	/// <summary>
	/// Summary description for GradationCheckBox.
	/// </summary>
	public class GradationCheckBox : CheckBox
	{
		/// <summary>
		/// Holds all appearance state and does the drawing; the properties below only pass values
		/// through to it.
		/// </summary>
		private GradationControl gradation;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Standard constructor
		/// </summary>
		public GradationCheckBox()
		{
			// Must exist before InitializeComponent, because setting Size there raises OnResize,
			// which asks this helper for a region.
			gradation = new GradationControl(this);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// With Opaque set, Windows Forms skips the background pass, so OnPaint alone has to
			// cover the whole client area.
			SetStyle(ControlStyles.Opaque, true);
		}

		#region Extended Properties
		/// <summary>
		/// The helper passes the base parameters through unchanged.
		/// </summary>
		protected override CreateParams CreateParams => GradationControl.CreateParams(base.CreateParams);
		[
		Browsable(true),
		Description("角丸の半径"),
		Category("Appearance")
		]
		public int Radius
		{
			// Returns the clamped radius, which can differ from the stored one; see
			// GradationControl.Radius.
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

		/// <summary>
		/// Clips the window to the rounded outline once the control is laid out, and again after
		/// every size change, so the corners outside the arcs are neither drawn nor clickable.
		/// </summary>
		protected override void InitLayout() { base.InitLayout(); Region = gradation.GetRegion(); }
		protected override void OnResize(System.EventArgs e) { base.OnResize(e); Region = gradation.GetRegion(); }
		/// <summary>
		/// base.OnPaint is not called, so the standard check glyph is not drawn; the state shows
		/// only through the fill, the text color and the image.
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
            // GradationCheckBox
            // 
            this.Name = "GradationCheckBox";
            this.Size = new System.Drawing.Size(150, 30);
            this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Shared drawing logic for the three gradation controls. It keeps a reference to its owner,
	/// listens to the owner's mouse events for hover, and reads the owner's size, state, text and
	/// font at paint time, so one instance serves exactly one control.
	/// </summary>
	internal class GradationControl
	{
		private Control targetControl;
		/// <summary>
		/// The default int.MaxValue means as round as the control allows, because the Radius getter
		/// clamps it to half the shorter side.
		/// </summary>
		private int _Radius = int.MaxValue;
		private bool _DisplayBorder;
		private Color _BorderColor = Color.LightCyan;
		private Color _ButtonForeColor = Color.FromArgb(0xc0, 0x0, 0xc0);
		private Image _CheckedImage;
		private Image _UncheckedImage;
		private int _GradationRate = 60;
		/// <summary>
		/// True between MouseEnter and MouseLeave; while it is set and the owner is enabled,
		/// OnPaint brightens the gradient.
		/// </summary>
		private bool mouseEntered;

		public GradationControl(Control cntl)
		{
			targetControl = cntl;
			targetControl.MouseEnter += new System.EventHandler(this.TargetControl_MouseEnter);
			targetControl.MouseLeave += new System.EventHandler(this.TargetControl_MouseLeave);
		}

		public static CreateParams CreateParams(CreateParams baseParams) => baseParams;

		/// <summary>
		/// Hover changes only the colors, so the flag is updated and the owner is repainted at
		/// once.
		/// </summary>
		private void TargetControl_MouseEnter(object sender, System.EventArgs e)
		{
			mouseEntered = true;
			targetControl.Refresh();
		}
		private void TargetControl_MouseLeave(object sender, System.EventArgs e)
		{
			mouseEntered = false;
			targetControl.Refresh();
		}
		#region Extended Properties
		[
		Browsable(true),
		Description("角丸の半径"),
		Category("Appearance")
		]
		public int Radius
		{
			// Negative radii become 0, which gives square corners. Otherwise the radius is capped
			// at half the shorter side so the four arcs fit. With the default int.MaxValue,
			// doubling wraps to -2 in the default unchecked context, and its uint value exceeds
			// any size, so a 150x30 control gets 30/2 = 15, a full pill shape. A radius of 8 on a
			// 151x31 button needs 16 pixels and is kept.
			get
			{
				if (_Radius < 0)
					return 0;
				uint r2 = (uint)(_Radius * 2);
				if (targetControl.Width < r2 || targetControl.Height < r2)
					return (targetControl.Width < targetControl.Height ? targetControl.Width : targetControl.Height)
						/ 2;
				return _Radius;
			}
			set
			{
				_Radius = value;
				targetControl.Refresh(); // 新しいRadiusで再描画
			}
		}
		[
		Browsable(true),
		Description("ボタンの縁の表示"),
		Category("表示")
		]
		public bool DisplayBorder
		{
			get => _DisplayBorder;
			set
			{
				_DisplayBorder = value;
				targetControl.Refresh();
			}
		}
		[
		Browsable(true),
		Description("ボタンの縁の色"),
		Category("表示")
		]
		public Color BorderColor
		{
			get => _BorderColor;
			set
			{
				_BorderColor = value;
				targetControl.Refresh();
			}
		}

		[
		Browsable(true),
		Description("チェック時のイメージ"),
		Category("表示")
		]
		public Image CheckedImage
		{
			get => _CheckedImage;
			set
			{
				_CheckedImage = value;
				targetControl.Refresh();
			}
		}

		[
		Browsable(true),
		Description("チェックが外れている時のイメージ"),
		Category("表示")
		]
		public Image UnCheckedImage
		{
			get => _UncheckedImage;
			set
			{
				_UncheckedImage = value;
				targetControl.Refresh();
			}
		}

		[
		Browsable(true),
		Description("グラデーション開始点の色"),
		Category("表示")
		]
		public Color ButtonForeColor
		{
			get => _ButtonForeColor;
			set
			{
				_ButtonForeColor = value;
				targetControl.Refresh();
			}
		}

		[
		Browsable(true),
		Description("グラデーションの比率"),
		Category("表示")
		]
		public int GradationRate
		{
			get => _GradationRate;
			set
			{
				_GradationRate = value;
				targetControl.Refresh();
			}
		}
		#endregion

		/// <summary>
		/// Builds the outline shared by the region, the fill and the focus ring. Four quarter arcs
		/// are cut from one diameter-sized square, which moves clockwise from top-left to
		/// top-right, bottom-right and bottom-left before the figure is closed. For a 151x31 button
		/// with radius 8, the 16-pixel square sits at (0,0), (135,0), (135,15) and (0,15). A radius
		/// of 0 gives diameter 0 and takes the plain rectangle branch. The caller owns the returned
		/// path and must dispose it.
		/// </summary>
		protected GraphicsPath GetGraphicsPath()
		{
			GraphicsPath path = new GraphicsPath();
			int diameter = Radius * 2;
			if (diameter >= 2)
			{
				path.StartFigure();
				Rectangle rect = new Rectangle(0, 0, diameter, diameter);
				path.AddArc(rect, 180, 90);
				rect.Offset(targetControl.Width - diameter, 0);
				path.AddArc(rect, 270, 90);
				rect.Offset(0, targetControl.Height - diameter);
				path.AddArc(rect, 0, 90);
				rect.Offset(-targetControl.Width + diameter, 0);
				path.AddArc(rect, 90, 90);
				path.CloseFigure();
			}
			else
				path.AddRectangle(new Rectangle(0, 0, targetControl.Width, targetControl.Height));
			return path;
		}

		/// <summary>
		/// The temporary path is disposed as soon as the Region is built; the caller owns the
		/// returned Region.
		/// </summary>
		public Region GetRegion()
		{
			using (GraphicsPath path = GetGraphicsPath())
			{
				return new Region(path);
			}
		}

		/// <summary>
		/// Scales each RGB channel by percentage/100, clamps the result to 0..255 and rounds it,
		/// and always returns an opaque color. With the default start color (192, 0, 192) and
		/// GradationRate 60, the end color is (115, 0, 115). At 120 percent for hover, the two
		/// become (230, 0, 230) and (138, 0, 138).
		/// </summary>
		private Color Brightness(Color baseColor, double percentage)
		{
			percentage /= 100;
			int r = System.Convert.ToInt32(System.Math.Min(System.Math.Max(baseColor.R * percentage, 0), 255));
			int g = System.Convert.ToInt32(System.Math.Min(System.Math.Max(baseColor.G * percentage, 0), 255));
			int b = System.Convert.ToInt32(System.Math.Min(System.Math.Max(baseColor.B * percentage, 0), 255));
			return Color.FromArgb(255, r, g, b);
		}

		private Color Saturation(Color baseColor, double percentage)
		{
			percentage /= 100;
			int r, g, b;
			if (baseColor.R >= baseColor.G && baseColor.R >= baseColor.B)
			{
				r = baseColor.R;
				g = System.Convert.ToInt32(System.Math.Min(System.Math.Max(baseColor.G * percentage, 0), 255));
				b = System.Convert.ToInt32(System.Math.Min(System.Math.Max(baseColor.B * percentage, 0), 255));
			}
			else if (baseColor.G >= baseColor.R && baseColor.G >= baseColor.B)
			{
				r = System.Convert.ToInt32(System.Math.Min(System.Math.Max(baseColor.R * percentage, 0), 255));
				g = baseColor.G;
				b = System.Convert.ToInt32(System.Math.Min(System.Math.Max(baseColor.B * percentage, 0), 255));
			}
			else // B is the max
			{
				r = System.Convert.ToInt32(System.Math.Min(System.Math.Max(baseColor.R * percentage, 0), 255));
				g = System.Convert.ToInt32(System.Math.Min(System.Math.Max(baseColor.G * percentage, 0), 255));
				b = baseColor.B;
			}
			return Color.FromArgb(255, r, g, b);
		}

		/// <summary>
		/// 描画
		/// </summary>
		public void OnPaint(PaintEventArgs e)
		{
			// Paints the whole control in layers. The parent color goes over the full rectangle
			// first, then the rounded fill, the orange focus ring, the state image and finally the
			// text. The brush and the text color depend on Enabled and on the checked state.
			Graphics g = e.Graphics;
			g.PageUnit = GraphicsUnit.Pixel;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle rect = new Rectangle(new Point(0, 0), targetControl.Size);
			Color c = ButtonForeColor;
			Color c2 = Brightness(c, GradationRate);
			if (mouseEntered && targetControl.Enabled)
			{
				c = Brightness(c, 120);
				c2 = Brightness(c2, 120);
			}

			using (Brush enabledBrush = new LinearGradientBrush(rect, c, c2, LinearGradientMode.Horizontal))
			using (Brush disabledBrush = new LinearGradientBrush(rect, Color.LightGray, Color.Gray, LinearGradientMode.Horizontal))
			using (Brush erasingBrush = new SolidBrush(targetControl.BackColor))
			using (Brush textBrush = new SolidBrush(Color.White))
			using (Brush textDisabledBrush = new SolidBrush(c))
			using (Brush focusBrush = targetControl.Focused ? new SolidBrush(Color.Orange) : new SolidBrush(Color.Transparent))
			using (Pen foregroundPen = new Pen(focusBrush, 2.0f))
			{
				// A push button has no checked state, so it is treated as always checked: it
				// always gets the gradient fill and white text, and never an image.
				bool dummyChecked = true;
				Image checkedImageToDraw = null;
				{
					if (targetControl is CheckBox)
					{
						dummyChecked = ((CheckBox)targetControl).Checked;
						checkedImageToDraw = dummyChecked ? CheckedImage : UnCheckedImage;
					}
					else if (targetControl is RadioButton)
					{
						dummyChecked = ((RadioButton)targetControl).Checked;
						checkedImageToDraw = dummyChecked ? CheckedImage : UnCheckedImage;
					}
					else
					{
						dummyChecked = true;
						checkedImageToDraw = null;
					}
				}

				// Disabled controls get the gray gradient. Enabled and checked controls get the
				// ButtonForeColor gradient with white text. Enabled but unchecked controls get
				// their own BackColor with text in the start color, so the option looks empty
				// until it is selected.
				Brush backgroundBrush = targetControl.Enabled ? dummyChecked ? enabledBrush : erasingBrush : disabledBrush;
				Brush foreBrush = targetControl.Enabled ? dummyChecked ? textBrush : textDisabledBrush
					: textDisabledBrush;

				// The parent's color shows in the corners outside the rounded path, so painting
				// needs a parent, since Parent is dereferenced here.
				using (Brush parentBackcolor = new SolidBrush(targetControl.Parent.BackColor))
				{
					//コントロールの外側を塗りつぶす
					for (int i = 0; i < 4; i++)
						g.FillRectangle(parentBackcolor, rect);
				}

				//コントロールの内側を塗る
				using (GraphicsPath gp = GetGraphicsPath())
					g.FillPath(backgroundBrush, gp);

				//コントロールにフォーカスがある場合の描画
				if (targetControl.Focused && dummyChecked) //checked or radio on
				{
					// Only a focused control that is checked, or a push button, gets the ring: the
					// path is widened by the 2-pixel orange pen and then stroked with it.
					using (GraphicsPath path = GetGraphicsPath())
					{
						path.Widen(foregroundPen);
						g.DrawPath(foregroundPen, path);
					}
				}
				if (checkedImageToDraw != null)
				{
					// The image is drawn at its own pixel size, 4 pixels from the left and
					// vertically centered, so a 16-pixel image in a 30-pixel control lands at y =
					// 15 - 8 = 7.
					int iconX = 4;
					int iconY = targetControl.Height / 2 - checkedImageToDraw.Height / 2;
					g.DrawImage(checkedImageToDraw, new Point(iconX, iconY));
				}
				//コントロールの文字を描画
				{
					if (targetControl.Text != "")
					{
						// Check boxes and radio buttons start the text 20 pixels further right to
						// clear the image and align it left, while push buttons center it. For the
						// 151x31 OK button the text box is (4, 4, 143, 29).
						bool isButton = targetControl is GradationPushButton;
						Rectangle textRect = new Rectangle(4 + (isButton ? 0 : 20), 4, targetControl.Width - (4 + (isButton ? 0 : 20)) - 4, targetControl.Height - 2);
						using (StringFormat sf = new StringFormat() { Alignment = isButton ? StringAlignment.Center : StringAlignment.Near, LineAlignment = StringAlignment.Center })
							g.DrawString(targetControl.Text, targetControl.Font, foreBrush, textRect, sf);
					}
				}
			}
		}

		/// <summary>
		/// When a region is set, only that region is filled, so the cut-away corners keep whatever
		/// the parent drew.
		/// </summary>
		public void PaintBackground(PaintEventArgs e)
		{
			using (Brush b = new SolidBrush(targetControl.BackColor))
			{
				Graphics g = e.Graphics;
				g.PageUnit = GraphicsUnit.Pixel;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				//背景を背景色で塗る
				if (targetControl.Region != null)
				{
					g.FillRegion(b, targetControl.Region);
				}
				else
					g.FillRectangle(b, targetControl.ClientRectangle);
			}
		}
	}
}
