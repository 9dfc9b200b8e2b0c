/*
 * A promotion window filled by a single picture. When it loads, the tool set through ToolLauncher
 * chooses its title, image and link. Clicking the picture opens that link and closes the window.
 * InitializeComponent creates the picture box and wires both its Click and the form's Load, so the
 * constructor has to call it before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class PromotionForm : Form
{
    private IContainer components = null;
    private PictureBox pictureBox1;
    public string LinkUrl = string.Empty;

    public PromotionForm()
    {
        InitializeComponent();
    }

    private void pictureBox1_Click(object sender, EventArgs e)
    {
        System.Diagnostics.Process.Start(LinkUrl);
        base.Close();
    }

    private void Form4_Load(object sender, EventArgs e)
    {
        // Only FPSTrainer gets its own title, picture and link; every other kind, listed or not,
        // gets the studio set.
        switch (ToolLauncher.CurrentTool)
        {
            case ToolCatalog.ToolKind.CodeGenerator:
            case ToolCatalog.ToolKind.TextReplacer:
            case ToolCatalog.ToolKind.DatabaseWizard:
            case ToolCatalog.ToolKind.Moonlit:
                Form4_Moonlit();
                break;
            case ToolCatalog.ToolKind.FPSTrainer:
                Form4_FPSTrainer();
                break;
            case ToolCatalog.ToolKind.SelfEmployedTimeManager:
            case ToolCatalog.ToolKind.TaskTimeEstimator:
                Form4_Moonlit();
                break;
            case ToolCatalog.ToolKind.QuizStudyTool:
            case ToolCatalog.ToolKind.InternetConnectionNotification:
            case ToolCatalog.ToolKind.AIWizard:
                Form4_Moonlit();
                break;
            default:
                Form4_Moonlit();
                break;
        }
    }

    private void Form4_FPSTrainer()
    {
        this.Text = "FPS Trainer";
        this.pictureBox1.Image = ImageResources.GetAlternateImage();
        this.LinkUrl = "http://fpstrainer.starfall-studio.example";
    }

    private void Form4_Moonlit()
    {
        this.Text = "Starfall Studio Games";
        this.pictureBox1.Image = ImageResources.GetDefaultImage();
        this.LinkUrl = "http://www.starfall-studio.example";
    }

    /// <summary>
    /// The designer's components container is never assigned in InitializeComponent, so it stays
    /// null here and only the base disposal runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromotionForm));
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        // 
        // pictureBox1
        // 
        this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pictureBox1.Location = new System.Drawing.Point(0, 0);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(301, 251);
        this.pictureBox1.TabIndex = 0;
        this.pictureBox1.TabStop = false;
        this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
        // 
        // Form4
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(301, 251);
        this.Controls.Add(this.pictureBox1);
        this.Cursor = System.Windows.Forms.Cursors.Hand;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Form4";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "TITLE";
        this.Load += new System.EventHandler(this.Form4_Load);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);

    }
}
