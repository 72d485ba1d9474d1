/*
 * Shows a fixed set of molecular property values taken from a PropertyCalculationBindData object,
 * and lets the user copy them as text or close the dialog. The Load handler fills each value box,
 * keeps the full name in fullText, and then HandleStr shortens the visible name with "..." if it
 * is too wide. Hovering over the name shows fullText in a balloon tip, and copying also reads
 * fullText. setTag, setControls and ReWinformLayout scale child controls in proportion to the
 * form's size, using geometry stored in each control's Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lanriTor.Word.AddIn.Draw.Model;

namespace lanriTor.Word.AddIn.UI.Structure;

public class PropertyCalculationForm : Form
{
	private readonly float originalWidth;

	private readonly float originalHeight;

	private IContainer components;

	private AntdUI.Label ENLabel;

	private AntdUI.Label ChemLabel;

	private AntdUI.Label ChemNumLabel;

	private AntdUI.Label MolecularLabel;

	private AntdUI.Label CLogPLabel;

	private AntdUI.Label tPSALabel;

	private AntdUI.Label HReceptorLabel;

	private AntdUI.Label HDonorLabel;

	private AntdUI.Label ChiralNeutralLabel;

	private TextBox ENTextBox;

	private TextBox ChemNumTextBox;

	private TextBox MolecularTextBox;

	private TextBox CLogPTextBox;

	private TextBox tPSATextBox;

	private TextBox HReceptorTextBox;

	private TextBox HDonorTextBox;

	private TextBox ChiralNeutralTextBox;

	private TextBox ChemRichTextBox;

	private AntdUI.Button CloseButton;

	private AntdUI.Button CopyButton;

	private AntdUI.TooltipComponent tooltipComponent1;

	/// <summary>
	/// Holds the untruncated name. After HandleStr runs, ENTextBox.Text may hold only a shortened
	/// "..." form.
	/// </summary>
	private string fullText = string.Empty;

	private ToolTip nameToolTip;

	/// <summary>
	/// Load reads this without a null check, so it must be set before the form loads; the
	/// parameterless constructor leaves it null.
	/// </summary>
	public PropertyCalculationBindData propertyCalculationBindData { get; set; }

	public PropertyCalculationForm()
	{
		InitializeComponent();
	}

	public PropertyCalculationForm(PropertyCalculationBindData propertyCalculationBindData)
	{
		InitializeComponent();
		this.propertyCalculationBindData = propertyCalculationBindData;
	}

	private void CopyButton_Click(object sender, EventArgs e)
	{
		// Builds one "label:value" line per row, each ending in CRLF. The name row uses fullText,
		// so the clipboard never receives the "..." form.
		Clipboard.SetText(ENLabel.Text + ":" + fullText + " \r\n" + ChemLabel.Text + ":" + ChemRichTextBox.Text + "\r\n" + ChemNumLabel.Text + ":" + ChemNumTextBox.Text + "\r\n" + MolecularLabel.Text + ":" + MolecularTextBox.Text + "\r\n" + CLogPLabel.Text + ":" + CLogPTextBox.Text + "\r\n" + tPSALabel.Text + ":" + tPSATextBox.Text + "\r\n" + HReceptorLabel.Text + ":" + HReceptorTextBox.Text + "\r\n" + HDonorLabel.Text + ":" + HDonorTextBox.Text + "\r\n" + ChiralNeutralLabel.Text + ":" + ChiralNeutralTextBox.Text + "\r\n");
	}

	private void CloseButton_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void PropertyCalculationForm_Load(object sender, EventArgs e)
	{
		ENTextBox.Text = propertyCalculationBindData.EnName ?? string.Empty;
		ChemRichTextBox.Text = propertyCalculationBindData.ChemicalFormula ?? string.Empty;
		ChemNumTextBox.Text = propertyCalculationBindData.ChemicalFormulaNum ?? string.Empty;
		MolecularTextBox.Text = propertyCalculationBindData.MolecularNum ?? string.Empty;
		CLogPTextBox.Text = propertyCalculationBindData.ClogP ?? string.Empty;
		tPSATextBox.Text = propertyCalculationBindData.tPSA ?? string.Empty;
		HReceptorTextBox.Text = propertyCalculationBindData.HReceptorNum ?? string.Empty;
		HDonorTextBox.Text = propertyCalculationBindData.HDonorNum ?? string.Empty;
		ChiralNeutralTextBox.Text = propertyCalculationBindData.ChiralNeutralNum ?? string.Empty;
		// Must run before HandleStr, which may overwrite ENTextBox.Text with the shortened name.
		fullText = ENTextBox.Text;
		HandleStr();
	}

	private void setTag(Control cons)
	{
		foreach (Control control in cons.Controls)
		{
			// Stores "width;height;left;top;fontsize" and recurses into children. setControls
			// parses the fields in this order.
			control.Tag = control.Width.ToString() + ";" + control.Height.ToString() + ";" + control.Left.ToString() + ";" + control.Top.ToString() + ";" + control.Font.Size.ToString();
			if (control.Controls.Count > 0)
			{
				setTag(control);
			}
		}
	}

	private void setControls(float newx, float newy, Control cons)
	{
		foreach (Control control in cons.Controls)
		{
			if (control.Tag == null)
			{
				continue;
			}
			// Example: with Tag "137;21;213;24;9", newx 1.5 and newy 1.2, the control gets width
			// 206, height 32 (height uses newx), left 320, top 29 and a font size of 13.5.
			string[] layout = control.Tag.ToString().Split(';');
			control.Width = Convert.ToInt32(Convert.ToSingle(layout[0]) * newx);
			control.Height = Convert.ToInt32(Convert.ToSingle(layout[1]) * newx);
			control.Left = Convert.ToInt32(Convert.ToSingle(layout[2]) * newx);
			control.Top = Convert.ToInt32(Convert.ToSingle(layout[3]) * newy);
			float fontSize = Convert.ToSingle(layout[4]) * newx;
			// A Font needs a positive size, so the font is replaced only when the scaled size is
			// above zero.
			if (fontSize > 0f)
			{
				control.Font = new Font(control.Font.Name, fontSize, control.Font.Style, control.Font.Unit);
			}
			control.Focus();
			if (control.Controls.Count > 0)
			{
				setControls(newx, newy, control);
			}
		}
	}

	private void ReWinformLayout()
	{
		// The scale factors are the current size divided by the stored original dimensions.
		float newx = Width / originalWidth;
		float newy = Height / originalHeight;
		setControls(newx, newy, this);
	}

	private void PropertyCalculationForm_Resize(object sender, EventArgs e)
	{
		ReWinformLayout();
	}

	private void ChemNumTextBox_TextChanged(object sender, EventArgs e)
	{
	}

	private void ChiralNeutralLabel_Click(object sender, EventArgs e)
	{
	}

	private void ChemRichTextBox_TextChanged(object sender, EventArgs e)
	{
		// Estimates width as the font size truncated to an int, times the character count, with a
		// floor of 100. At 9 pt, 20 characters give 180 and 5 characters give 100.
		int width = (int)ChemRichTextBox.Font.Size * ChemRichTextBox.Text.Length;
		ChemRichTextBox.Width = Math.Max(width, 100);
		ChemRichTextBox.Refresh();
	}

	private void ENTextBox_MouseHover(object sender, EventArgs e)
	{
		// The tip is shown only when the full name does not fit the box. One tip serves every
		// hover and goes with the form.
		if (TextRenderer.MeasureText(fullText, ENTextBox.Font).Width > ENTextBox.Width)
		{
			nameToolTip ??= new ToolTip
			{
				IsBalloon = true
			};
			nameToolTip.SetToolTip(ENTextBox, fullText);
		}
	}

	private string HandleStr()
	{
		if (TextRenderer.MeasureText(fullText, ENTextBox.Font).Width > ENTextBox.Width)
		{
			// If no prefix crosses the limit, the text is left unchanged. If the first character
			// alone crosses it, only "..." remains.
			for (int i = 0; i < fullText.Length; i++)
			{
				string prefix = fullText.Substring(0, i + 1);
				float prefixWidth = TextRenderer.MeasureText(prefix, ENTextBox.Font).Width;
				// Stops at the first prefix wider than the box minus the width of "..." and keeps
				// the one before it. For example, with a 137 px box and a 12 px ellipsis, the
				// longest prefix within 125 px is kept and "..." is appended.
				if (prefixWidth > ENTextBox.Width - TextRenderer.MeasureText("...", ENTextBox.Font).Width)
				{
					ENTextBox.Text = fullText.Substring(0, i) + "...";
					break;
				}
			}
		}
		// The result is always empty and the caller ignores it; the only effect is the change to
		// ENTextBox.Text.
		return string.Empty;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		if (disposing)
		{
			// The tip is created lazily and is not added to components, so it has to be disposed
			// here separately.
			nameToolTip?.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(lanriTor.Word.AddIn.UI.Structure.PropertyCalculationForm));
		ENLabel = new AntdUI.Label();
		ChemLabel = new AntdUI.Label();
		ChemNumLabel = new AntdUI.Label();
		MolecularLabel = new AntdUI.Label();
		CLogPLabel = new AntdUI.Label();
		tPSALabel = new AntdUI.Label();
		HReceptorLabel = new AntdUI.Label();
		HDonorLabel = new AntdUI.Label();
		ChiralNeutralLabel = new AntdUI.Label();
		ENTextBox = new System.Windows.Forms.TextBox();
		ChemNumTextBox = new System.Windows.Forms.TextBox();
		MolecularTextBox = new System.Windows.Forms.TextBox();
		CLogPTextBox = new System.Windows.Forms.TextBox();
		tPSATextBox = new System.Windows.Forms.TextBox();
		HReceptorTextBox = new System.Windows.Forms.TextBox();
		HDonorTextBox = new System.Windows.Forms.TextBox();
		ChiralNeutralTextBox = new System.Windows.Forms.TextBox();
		ChemRichTextBox = new System.Windows.Forms.TextBox();
		CloseButton = new AntdUI.Button();
		CopyButton = new AntdUI.Button();
		tooltipComponent1 = new AntdUI.TooltipComponent();
		SuspendLayout();
		ENLabel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		ENLabel.Location = new System.Drawing.Point(77, 24);
		ENLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		ENLabel.Name = "ENLabel";
		ENLabel.Size = new System.Drawing.Size(81, 21);
		ENLabel.TabIndex = 0;
		ENLabel.Text = "名称";
		ChemLabel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		ChemLabel.Location = new System.Drawing.Point(77, 72);
		ChemLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		ChemLabel.Name = "ChemLabel";
		ChemLabel.PrefixColor = System.Drawing.Color.Yellow;
		ChemLabel.Size = new System.Drawing.Size(59, 21);
		ChemLabel.TabIndex = 1;
		ChemLabel.Text = "化学式";
		ChemLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
		ChemNumLabel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		ChemNumLabel.Location = new System.Drawing.Point(77, 122);
		ChemNumLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		ChemNumLabel.Name = "ChemNumLabel";
		ChemNumLabel.Size = new System.Drawing.Size(71, 22);
		ChemNumLabel.SuffixColor = System.Drawing.SystemColors.ActiveCaptionText;
		ChemNumLabel.TabIndex = 2;
		ChemNumLabel.Text = "化学式量";
		MolecularLabel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		MolecularLabel.Location = new System.Drawing.Point(77, 163);
		MolecularLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		MolecularLabel.Name = "MolecularLabel";
		MolecularLabel.Size = new System.Drawing.Size(59, 29);
		MolecularLabel.TabIndex = 3;
		MolecularLabel.Text = "分子量";
		CLogPLabel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		CLogPLabel.Location = new System.Drawing.Point(77, 211);
		CLogPLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		CLogPLabel.Name = "CLogPLabel";
		CLogPLabel.Size = new System.Drawing.Size(71, 19);
		CLogPLabel.TabIndex = 4;
		CLogPLabel.Text = "CLogP";
		tPSALabel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		tPSALabel.Location = new System.Drawing.Point(77, 259);
		tPSALabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		tPSALabel.Name = "tPSALabel";
		tPSALabel.Size = new System.Drawing.Size(47, 19);
		tPSALabel.TabIndex = 5;
		tPSALabel.Text = "tPSA";
		HReceptorLabel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		HReceptorLabel.Location = new System.Drawing.Point(77, 307);
		HReceptorLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		HReceptorLabel.Name = "HReceptorLabel";
		HReceptorLabel.Size = new System.Drawing.Size(95, 27);
		HReceptorLabel.TabIndex = 6;
		HReceptorLabel.Text = "氢键受体数量";
		HDonorLabel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		HDonorLabel.Location = new System.Drawing.Point(77, 355);
		HDonorLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		HDonorLabel.Name = "HDonorLabel";
		HDonorLabel.Size = new System.Drawing.Size(95, 29);
		HDonorLabel.TabIndex = 7;
		HDonorLabel.Text = "氢键供体数量";
		ChiralNeutralLabel.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		ChiralNeutralLabel.Location = new System.Drawing.Point(77, 403);
		ChiralNeutralLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		ChiralNeutralLabel.Name = "ChiralNeutralLabel";
		ChiralNeutralLabel.Size = new System.Drawing.Size(95, 22);
		ChiralNeutralLabel.TabIndex = 8;
		ChiralNeutralLabel.Text = "手性中心数量";
		ChiralNeutralLabel.Click += new System.EventHandler(ChiralNeutralLabel_Click);
		ENTextBox.BackColor = System.Drawing.Color.White;
		ENTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		ENTextBox.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		ENTextBox.Location = new System.Drawing.Point(213, 24);
		ENTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		ENTextBox.Multiline = true;
		ENTextBox.Name = "ENTextBox";
		ENTextBox.Size = new System.Drawing.Size(137, 21);
		ENTextBox.TabIndex = 9;
		ENTextBox.Text = "NA";
		ENTextBox.WordWrap = false;
		ENTextBox.MouseHover += new System.EventHandler(ENTextBox_MouseHover);
		ChemNumTextBox.BackColor = System.Drawing.Color.White;
		ChemNumTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		ChemNumTextBox.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		ChemNumTextBox.Location = new System.Drawing.Point(213, 122);
		ChemNumTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		ChemNumTextBox.Name = "ChemNumTextBox";
		ChemNumTextBox.Size = new System.Drawing.Size(137, 16);
		ChemNumTextBox.TabIndex = 10;
		ChemNumTextBox.Text = "NA";
		ChemNumTextBox.TextChanged += new System.EventHandler(ChemNumTextBox_TextChanged);
		MolecularTextBox.BackColor = System.Drawing.Color.White;
		MolecularTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		MolecularTextBox.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		MolecularTextBox.Location = new System.Drawing.Point(213, 163);
		MolecularTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		MolecularTextBox.Name = "MolecularTextBox";
		MolecularTextBox.Size = new System.Drawing.Size(137, 16);
		MolecularTextBox.TabIndex = 11;
		MolecularTextBox.Text = "NA";
		CLogPTextBox.BackColor = System.Drawing.Color.White;
		CLogPTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		CLogPTextBox.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		CLogPTextBox.Location = new System.Drawing.Point(213, 211);
		CLogPTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		CLogPTextBox.Name = "CLogPTextBox";
		CLogPTextBox.Size = new System.Drawing.Size(137, 16);
		CLogPTextBox.TabIndex = 12;
		CLogPTextBox.Text = "NA";
		tPSATextBox.BackColor = System.Drawing.Color.White;
		tPSATextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		tPSATextBox.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		tPSATextBox.Location = new System.Drawing.Point(213, 259);
		tPSATextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		tPSATextBox.Name = "tPSATextBox";
		tPSATextBox.Size = new System.Drawing.Size(137, 16);
		tPSATextBox.TabIndex = 13;
		tPSATextBox.Text = "NA";
		HReceptorTextBox.BackColor = System.Drawing.Color.White;
		HReceptorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		HReceptorTextBox.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		HReceptorTextBox.Location = new System.Drawing.Point(213, 307);
		HReceptorTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		HReceptorTextBox.Name = "HReceptorTextBox";
		HReceptorTextBox.Size = new System.Drawing.Size(137, 16);
		HReceptorTextBox.TabIndex = 14;
		HReceptorTextBox.Text = "NA";
		HDonorTextBox.BackColor = System.Drawing.Color.White;
		HDonorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		HDonorTextBox.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		HDonorTextBox.Location = new System.Drawing.Point(213, 355);
		HDonorTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		HDonorTextBox.Name = "HDonorTextBox";
		HDonorTextBox.Size = new System.Drawing.Size(137, 16);
		HDonorTextBox.TabIndex = 15;
		HDonorTextBox.Text = "NA";
		ChiralNeutralTextBox.BackColor = System.Drawing.Color.White;
		ChiralNeutralTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		ChiralNeutralTextBox.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		ChiralNeutralTextBox.Location = new System.Drawing.Point(213, 403);
		ChiralNeutralTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		ChiralNeutralTextBox.Name = "ChiralNeutralTextBox";
		ChiralNeutralTextBox.Size = new System.Drawing.Size(137, 16);
		ChiralNeutralTextBox.TabIndex = 17;
		ChiralNeutralTextBox.Text = "NA";
		ChemRichTextBox.BackColor = System.Drawing.Color.White;
		ChemRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		ChemRichTextBox.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		ChemRichTextBox.Location = new System.Drawing.Point(213, 72);
		ChemRichTextBox.Multiline = true;
		ChemRichTextBox.Name = "ChemRichTextBox";
		ChemRichTextBox.Size = new System.Drawing.Size(137, 21);
		ChemRichTextBox.TabIndex = 20;
		ChemRichTextBox.Text = "NA";
		ChemRichTextBox.TextChanged += new System.EventHandler(ChemRichTextBox_TextChanged);
		CloseButton.Back = System.Drawing.Color.AliceBlue;
		CloseButton.BackActive = System.Drawing.SystemColors.ActiveBorder;
		CloseButton.BackColor = System.Drawing.Color.AliceBlue;
		CloseButton.Location = new System.Drawing.Point(124, 453);
		CloseButton.Name = "CloseButton";
		CloseButton.Radius = 0;
		CloseButton.Size = new System.Drawing.Size(95, 35);
		CloseButton.TabIndex = 21;
		CloseButton.Text = "关闭";
		CloseButton.Click += new System.EventHandler(CloseButton_Click);
		CopyButton.Location = new System.Drawing.Point(242, 453);
		CopyButton.Name = "CopyButton";
		CopyButton.Radius = 0;
		CopyButton.Size = new System.Drawing.Size(95, 35);
		CopyButton.TabIndex = 22;
		CopyButton.Text = "复制";
		CopyButton.Type = AntdUI.TTypeMini.Primary;
		CopyButton.Click += new System.EventHandler(CopyButton_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.Color.White;
		base.ClientSize = new System.Drawing.Size(394, 501);
		base.Controls.Add(CopyButton);
		base.Controls.Add(CloseButton);
		base.Controls.Add(ChemRichTextBox);
		base.Controls.Add(ChiralNeutralTextBox);
		base.Controls.Add(HDonorTextBox);
		base.Controls.Add(HReceptorTextBox);
		base.Controls.Add(tPSATextBox);
		base.Controls.Add(CLogPTextBox);
		base.Controls.Add(MolecularTextBox);
		base.Controls.Add(ChemNumTextBox);
		base.Controls.Add(ENTextBox);
		base.Controls.Add(ChiralNeutralLabel);
		base.Controls.Add(HDonorLabel);
		base.Controls.Add(HReceptorLabel);
		base.Controls.Add(tPSALabel);
		base.Controls.Add(CLogPLabel);
		base.Controls.Add(MolecularLabel);
		base.Controls.Add(ChemNumLabel);
		base.Controls.Add(ChemLabel);
		base.Controls.Add(ENLabel);
		Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
		base.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "PropertyCalculationForm";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = "属性计算";
		base.Load += new System.EventHandler(PropertyCalculationForm_Load);
		ResumeLayout(false);
		PerformLayout();
	}
}
