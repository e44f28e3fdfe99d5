/*
 * Shows a read-only summary of a trade about to be registered, made like ConfirmNewData. Each
 * button carries a DialogResult, OK for 実行 and Cancel for キャンセル, and no click handler is
 * attached. The subject, client and description boxes are passed to ControlMover.ResizeTextbox once
 * their texts are assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
    public class ConfirmTradeRegister : Form
    {
        private IContainer components;

        private Label label1;

        private Label label2;

        private Label label3;

        private Label label4;

        private Label label5;

        private Label type;

        private NoWordwrapMultilineTextBox subject;

        private NoWordwrapMultilineTextBox client;

        private NoWordwrapMultilineTextBox description;

        private GradationPushButton btnCancel;

        private GradationPushButton btnRegist;

        /// <summary>
        /// The texts replace the designer's placeholder texts. ResizeTextbox runs after the
        /// assignments, so it sees the real texts.
        /// </summary>
        public ConfirmTradeRegister(string subject, string client, string type, string description)
        {
            InitializeComponent();
            this.subject.Text = subject;
            this.client.Text = client;
            // type is an AutoSize Label, so it widens with longer text.
            this.type.Text = type;
            this.description.Text = description;
            ControlMover.ResizeTextbox(this, new List<TextBox> { this.subject, this.client, this.description });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clicking either button closes the modal dialog with that button's DialogResult. Closing
        /// the window from its title bar returns Cancel. ClientSize is fixed at 531×316, with a
        /// FixedDialog border and no maximize or minimize box.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfirmTradeRegister));
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            type = new Label();
            subject = new NoWordwrapMultilineTextBox();
            client = new NoWordwrapMultilineTextBox();
            description = new NoWordwrapMultilineTextBox();
            btnCancel = new GradationPushButton();
            btnRegist = new GradationPushButton();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Font = new Font("メイリオ", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label1.Location = new Point(52, 22);
            label1.Name = "label1";
            label1.Size = new Size(278, 28);
            label1.TabIndex = 0;
            label1.Text = "以下の内容で登録しますか？";
            label2.AutoSize = true;
            label2.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label2.Location = new Point(63, 71);
            label2.Name = "label2";
            label2.Size = new Size(96, 24);
            label2.TabIndex = 1;
            label2.Text = "取引件名：";
            subject.BackColor = SystemColors.Control;
            subject.BorderStyle = BorderStyle.None;
            subject.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            subject.Location = new Point(169, 69);
            subject.Multiline = true;
            subject.Name = "subject";
            subject.ReadOnly = true;
            subject.Size = new Size(350, 26);
            subject.TabIndex = 2;
            subject.TabStop = false;
            subject.Text = "subject";
            label3.AutoSize = true;
            label3.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label3.Location = new Point(82, 111);
            label3.Name = "label3";
            label3.Size = new Size(77, 24);
            label3.TabIndex = 3;
            label3.Text = "取引先：";
            client.BackColor = SystemColors.Control;
            client.BorderStyle = BorderStyle.None;
            client.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            client.Location = new Point(169, 109);
            client.Multiline = true;
            client.Name = "client";
            client.ReadOnly = true;
            client.Size = new Size(350, 26);
            client.TabIndex = 4;
            client.TabStop = false;
            client.Text = "client";
            label4.AutoSize = true;
            label4.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label4.Location = new Point(63, 152);
            label4.Name = "label4";
            label4.Size = new Size(96, 24);
            label4.TabIndex = 5;
            label4.Text = "売買区分：";
            type.AutoSize = true;
            type.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            type.Location = new Point(165, 152);
            type.Name = "type";
            type.Size = new Size(42, 24);
            type.TabIndex = 6;
            type.Text = "売上";
            label5.AutoSize = true;
            label5.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label5.Location = new Point(101, 191);
            label5.Name = "label5";
            label5.Size = new Size(58, 24);
            label5.TabIndex = 7;
            label5.Text = "備考：";
            description.BackColor = SystemColors.Control;
            description.BorderStyle = BorderStyle.None;
            description.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            description.Location = new Point(169, 189);
            description.Multiline = true;
            description.Name = "description";
            description.ReadOnly = true;
            description.Size = new Size(350, 26);
            description.TabIndex = 8;
            description.TabStop = false;
            description.Text = "description";
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.BorderColor = Color.LightCyan;
            btnCancel.ButtonForeColor = Color.Silver;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.DisplayBorder = false;
            btnCancel.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnCancel.GradationRate = 80;
            btnCancel.Location = new Point(276, 270);
            btnCancel.Name = "btnCancel";
            btnCancel.Radius = 8;
            btnCancel.Size = new Size(140, 34);
            btnCancel.TabIndex = 10;
            btnCancel.Text = "キャンセル";
            btnCancel.UseVisualStyleBackColor = true;
            btnRegist.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRegist.BorderColor = Color.LightCyan;
            btnRegist.ButtonForeColor = Color.FromArgb(192, 0, 192);
            btnRegist.DialogResult = DialogResult.OK;
            btnRegist.DisplayBorder = false;
            btnRegist.Font = new Font("メイリオ", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            btnRegist.GradationRate = 60;
            btnRegist.Location = new Point(97, 270);
            btnRegist.Name = "btnRegist";
            btnRegist.Radius = 8;
            btnRegist.Size = new Size(140, 34);
            btnRegist.TabIndex = 9;
            btnRegist.Text = "実行";
            btnRegist.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(531, 316);
            Controls.Add(description);
            Controls.Add(client);
            Controls.Add(subject);
            Controls.Add(btnCancel);
            Controls.Add(btnRegist);
            Controls.Add(label5);
            Controls.Add(type);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmTradeRegister";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "取引登録の確認";
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
