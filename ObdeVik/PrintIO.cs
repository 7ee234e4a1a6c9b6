/*
 * Captures the visible screen area of a form into one shared bitmap, then either prints it rotated
 * and scaled to the page margins or saves it as a JPEG file. Both public methods dispose the
 * previously captured image before storing the new one. The print-page handler reads that shared
 * image, so it must be set before printing starts.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ObdeVik
{
  public static class PrintIO
  {
    private static Image img;

    public static void Print(Form form)
    {
			if (form == null)
				return;

			PrintDialog pdg = new PrintDialog();
      PrintDocument doc = new PrintDocument();
      doc.DocumentName = "fileName";
      pdg.Document = doc;
			pdg.AllowSelection = true;
			pdg.AllowSomePages = true;
			try
      {
        if (pdg.ShowDialog() == DialogResult.OK)
        {
          // The bitmap matches the form size, but the area copied from the screen starts 7 pixels
          // in and is 14 pixels smaller in each dimension.
          Bitmap bmp = new Bitmap(form.Width, form.Height);
          using (Graphics g = Graphics.FromImage(bmp))
            g.CopyFromScreen(form.Location.X + 7, form.Location.Y + 7, 0, 0, new Size(form.Width - 14, form.Height - 14));
          if (img != null)
            img.Dispose();
          img = bmp;

					// Turning a wide form capture (for example 800×600) into 600×800 suits a
					// portrait page better.
					img.RotateFlip(RotateFlipType.Rotate90FlipNone);
					doc.PrintPage += new PrintPageEventHandler(pd_PrintPage);
          doc.Print();
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
		}

    private static void pd_PrintPage(object sender, PrintPageEventArgs ev)
    {
      Rectangle r = ev.MarginBounds;
      // Fits the image inside the margin box and keeps its aspect ratio. For an image of 600×800
      // (ratio 0.75) and margins of 650×900 (ratio 0.72), 0.75 > 0.72, so the height becomes
      // 800/600 × 650 = 866 and the width stays 650.
      if ((double)img.Width / (double)img.Height > (double)r.Width / (double)r.Height)
        r.Height = (int)((double)img.Height / (double)img.Width * r.Width);
      else
        r.Width = (int)((double)img.Width / (double)img.Height * r.Height);

      ev.Graphics.DrawImage(img, r);
		}

    public static void MakeScreenshot(Form form)
    {
      // Uses the same capture as Print, without the rotation.
      Bitmap bmp = new System.Drawing.Bitmap(form.Width, form.Height);
      using (Graphics g = Graphics.FromImage(bmp))
        g.CopyFromScreen(form.Location.X + 7, form.Location.Y + 7, 0, 0, new Size(form.Width - 14, form.Height - 14));
      if (img != null)
        img.Dispose();
      img = bmp;

			SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.InitialDirectory = FileIO.DIR_START;
      saveFileDialog.DefaultExt = "jpg";
      saveFileDialog.Filter = FileIO.GetFilter("jpg", false);
      saveFileDialog.Title = "Speichern als Screenshot";
      saveFileDialog.CheckPathExists = true;
      if (saveFileDialog.ShowDialog() == DialogResult.OK)
				img.Save(saveFileDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
		}
  }
}
