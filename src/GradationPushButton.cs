/*
 * Push button that GradationControl draws as a rounded gradient. It forwards its appearance
 * properties to the helper and hands it layout, resize and painting. Having no checked state, it
 * is always filled with the gradient, and its text is centered.
 */
using System.ComponentModel;

namespace DentoriKun
{
	/// <summary>
	/// Summary description for GradationPushButton.
	/// </summary>
	public class GradationPushButton : System.Windows.Forms.Button
	{
		private GradationControl gradation;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Standard constructor
		/// </summary>
		public GradationPushButton()
		{
			// Created first, because InitLayout and OnResize call into it as soon as the button is
			// sized or sited.
			gradation = new GradationControl(this);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The framework's background pass is skipped, and GradationControl.OnPaint covers the
			// full button, corners included.
			SetStyle(System.Windows.Forms.ControlStyles.Opaque, true);
		}

		#region Extended Properties
		/// <summary>
		/// Unlike the check box and the radio button, this reads the base parameters directly; the
		/// result is the same, since the helper returns them unchanged.
		/// </summary>
		protected override System.Windows.Forms.CreateParams CreateParams => base.CreateParams;
		[
		Browsable(true),
		Description("角丸の半径"),
		Category("Appearance")
		]
		public int Radius
		{
			get => gradation.Radius;
			set => gradation.Radius = value;
		}
		[
		Browsable(true),
		Description("ボタンの縁の表示"),
		Category("表示")
		]
		public bool DisplayBorder
		{
			get => gradation.DisplayBorder;
			set => gradation.DisplayBorder = value;
		}
		[
		Browsable(true),
		Description("ボタンの縁の色"),
		Category("表示")
		]
		public System.Drawing.Color BorderColor
		{
			get => gradation.BorderColor;
			set => gradation.BorderColor = value;
		}
		[
		Browsable(true),
		Description("グラデーション開始点の色"),
		Category("表示")
		]
		public System.Drawing.Color ButtonForeColor
		{
			get => gradation.ButtonForeColor;
			set => gradation.ButtonForeColor = value;
		}

		[
		Browsable(true),
		Description("グラデーションの比率"),
		Category("表示")
		]
		public int GradationRate
		{
			get => gradation.GradationRate;
			set => gradation.GradationRate = value;
		}
		#endregion

		#region Overridden methods
		/// <summary>
		/// Rebuilding the Region on layout and resize keeps the clickable area equal to the rounded
		/// outline, including the pill shape that the default radius gives.
		/// </summary>
		protected override void InitLayout() { base.InitLayout(); Region = gradation.GetRegion(); }
		protected override void OnResize(System.EventArgs e) { base.OnResize(e); Region = gradation.GetRegion(); }
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) => gradation.OnPaint(e);
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent) => gradation.PaintBackground(pevent);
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
