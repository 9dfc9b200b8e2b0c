/*
 * Shows a fixed-size, always-on-top window with five clickable pictures and a close button.
 * InitializeComponent builds and wires the controls; on load, the button text is built from
 * ToolCatalog.GetLabel for ToolLauncher.CurrentTool. A picture's first click swaps its image and
 * the window title through ChangeTitle, and every click opens a web page through Process.Start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class SponsorForm : Form
{
    private IContainer components = null;
    private PictureBox Moonlit;
    private PictureBox CodeGenie;
    private PictureBox TextReplacer;
    private PictureBox Database;
    private PictureBox FPS;
    private Button button1;

    /// <summary>
    /// Counts ChangeTitle calls across all five pictures, not per picture, so the order of first
    /// clicks decides which image and title each picture gets.
    /// </summary>
    private int Times;
    private bool CodeGenieClicked;
    private bool FPSTrainerClicked;
    private bool MoonlitClicked;
    private bool DatabaseClicked;
    private bool TextReplacerClicked;

    public SponsorForm()
    {
        InitializeComponent();
    }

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SponsorForm));
        this.Moonlit = new System.Windows.Forms.PictureBox();
        this.CodeGenie = new System.Windows.Forms.PictureBox();
        this.TextReplacer = new System.Windows.Forms.PictureBox();
        this.Database = new System.Windows.Forms.PictureBox();
        this.FPS = new System.Windows.Forms.PictureBox();
        this.button1 = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.Moonlit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CodeGenie)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.TextReplacer)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Database)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.FPS)).BeginInit();
        this.SuspendLayout();
        // 
        // Moonlit
        // 
        this.Moonlit.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Moonlit.Image = ImageResources.GetTopLeftImage();
        this.Moonlit.Location = new System.Drawing.Point(12, 75);
        this.Moonlit.Name = "Moonlit";
        this.Moonlit.Size = new System.Drawing.Size(152, 57);
        this.Moonlit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.Moonlit.TabIndex = 0;
        this.Moonlit.TabStop = false;
        this.Moonlit.Click += new System.EventHandler(this.Moonlit_Click);
        // 
        // CodeGenie
        // 
        this.CodeGenie.Cursor = System.Windows.Forms.Cursors.Hand;
        this.CodeGenie.Image = ImageResources.GetTopRightImage();
        this.CodeGenie.Location = new System.Drawing.Point(208, 75);
        this.CodeGenie.Name = "CodeGenie";
        this.CodeGenie.Size = new System.Drawing.Size(152, 57);
        this.CodeGenie.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.CodeGenie.TabIndex = 1;
        this.CodeGenie.TabStop = false;
        this.CodeGenie.Click += new System.EventHandler(this.CodeGenie_Click);
        // 
        // TextReplacer
        // 
        this.TextReplacer.Cursor = System.Windows.Forms.Cursors.Hand;
        this.TextReplacer.Image = ImageResources.GetBottomLeftImage();
        this.TextReplacer.Location = new System.Drawing.Point(12, 138);
        this.TextReplacer.Name = "TextReplacer";
        this.TextReplacer.Size = new System.Drawing.Size(152, 57);
        this.TextReplacer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.TextReplacer.TabIndex = 2;
        this.TextReplacer.TabStop = false;
        this.TextReplacer.Click += new System.EventHandler(this.TextReplacer_Click);
        // 
        // Database
        // 
        this.Database.Cursor = System.Windows.Forms.Cursors.Hand;
        this.Database.Image = ImageResources.GetBottomRightImage();
        this.Database.Location = new System.Drawing.Point(208, 138);
        this.Database.Name = "Database";
        this.Database.Size = new System.Drawing.Size(152, 57);
        this.Database.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.Database.TabIndex = 3;
        this.Database.TabStop = false;
        this.Database.Click += new System.EventHandler(this.Database_Click);
        // 
        // FPS
        // 
        this.FPS.Cursor = System.Windows.Forms.Cursors.Hand;
        this.FPS.Image = ImageResources.GetBannerImage();
        this.FPS.Location = new System.Drawing.Point(12, 12);
        this.FPS.Name = "FPS";
        this.FPS.Size = new System.Drawing.Size(348, 57);
        this.FPS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.FPS.TabIndex = 4;
        this.FPS.TabStop = false;
        this.FPS.Click += new System.EventHandler(this.FPS_Click);
        // 
        // button1
        // 
        this.button1.Location = new System.Drawing.Point(102, 212);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(182, 23);
        this.button1.TabIndex = 5;
        this.button1.Text = "UNNAMED BUTTON";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.button1_Click);
        // 
        // HelpHowToForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(385, 247);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.FPS);
        this.Controls.Add(this.Database);
        this.Controls.Add(this.TextReplacer);
        this.Controls.Add(this.CodeGenie);
        this.Controls.Add(this.Moonlit);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.Name = "HelpHowToForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Check these Games out as well!!!";
        this.TopMost = true;
        this.Load += new System.EventHandler(this.HelpHowToForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.Moonlit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CodeGenie)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.TextReplacer)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Database)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.FPS)).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Runs at load, so the label reflects CurrentTool when the form is shown rather than when it
    /// was constructed.
    /// </summary>
    private void HelpHowToForm_Load(object sender, EventArgs e)
    {
        button1.Text = "Close " + ToolCatalog.GetLabel(ToolLauncher.CurrentTool);
    }

    private void button1_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Times is incremented before the switch, so the first call takes case 1; the bitmap goes to
    /// whichever picture was clicked, while the title applies to the whole window.
    /// </summary>
    private Bitmap ChangeTitle()
    {
        Times++;

        switch (Times)
        {
            case 1:
                this.Text = "CodeGenie++ - Where Programming is a breeze!!!";
                return ImageResources.GetStepOneImage();
            case 2:
                this.Text = "Starfall Notes - Read My Blog!!!";
                return ImageResources.GetStepTwoImage();
            case 3:
                this.Text = "Starfall Studio - Let's Make Games!!!";
                return ImageResources.GetStepThreeImage();
            case 4:
                this.Text = "Database Wizard++ - I use SQLite Server!!!";
                return ImageResources.GetStepFourImage();
            case 5:
                this.Text = "Text Replacer++ - What's needed everywhere!!!";
                return ImageResources.GetStepFiveImage();
            default:
                return ImageResources.GetBannerImage();
        }
    }

    private void FPS_Click(object sender, EventArgs e)
    {
        // Each picture's flag limits the image swap to its first click, so ChangeTitle runs at
        // most once per picture; the page below still opens on every click.
        if (FPSTrainerClicked == false)
        {
            FPS.Image = ChangeTitle();
            FPSTrainerClicked = true;
        }

        System.Diagnostics.Process.Start("https://projects.starfall-notes.example/programs/fpstrainer");
    }

    private void Moonlit_Click(object sender, EventArgs e)
    {
        if (MoonlitClicked == false)
        {
            Moonlit.Image = ChangeTitle();
            MoonlitClicked = true;
        }

        System.Diagnostics.Process.Start("https://www.starfall-studio.example");
    }

    private void CodeGenie_Click(object sender, EventArgs e)
    {
        if (CodeGenieClicked == false)
        {
            CodeGenie.Image = ChangeTitle();
            CodeGenieClicked = true;
        }

        System.Diagnostics.Process.Start("https://projects.starfall-notes.example/programs/codegenie");
    }

    private void TextReplacer_Click(object sender, EventArgs e)
    {
        if (TextReplacerClicked == false)
        {
            TextReplacer.Image = ChangeTitle();
            TextReplacerClicked = true;
        }

        System.Diagnostics.Process.Start("https://projects.starfall-notes.example/programs/textreplacer");
    }

    private void Database_Click(object sender, EventArgs e)
    {
        if (DatabaseClicked == false)
        {
            Database.Image = ChangeTitle();
            DatabaseClicked = true;
        }

        System.Diagnostics.Process.Start("https://projects.starfall-notes.example/programs/databasewizard");
    }
}
