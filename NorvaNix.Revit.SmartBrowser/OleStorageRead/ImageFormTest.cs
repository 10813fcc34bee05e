/*
 * Displays one image: a caller creates the form and passes an image to SetImage, and the picture
 * box, anchored to all four edges, shows it centered and unscaled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvaNix.Revit.SmartBrowser.OleStorageRead;

public class ImageFormTest : Form
{
    private Image img;
    private IContainer components;
    private PictureBox pictureBox1;

    public ImageFormTest()
    {
        InitializeComponent();
    }

    private void ImageFormTest_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Replaces any image already shown; the picture box displays the same reference that is kept
    /// in the field.
    /// </summary>
    public void SetImage(Image img)
    {
        this.img = img;
        pictureBox1.Image = this.img;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        pictureBox1 = new PictureBox();
        ((ISupportInitialize)pictureBox1).BeginInit();
        SuspendLayout();
        // 
        // pictureBox1
        // 
        pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        pictureBox1.Location = new Point(13, 13);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new Size(328, 328);
        pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
        pictureBox1.TabIndex = 0;
        pictureBox1.TabStop = false;
        // 
        // ImageFormTest
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(610, 446);
        Controls.Add(pictureBox1);
        Name = "ImageFormTest";
        Text = "ImageFormTest";
        Load += new EventHandler(ImageFormTest_Load);
        ((ISupportInitialize)pictureBox1).EndInit();
        ResumeLayout(false);
    }
}
