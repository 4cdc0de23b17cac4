using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace StandAlone {
  /// <summary>What an older build saved in its history.dat: the company, the package, the spec and the report's XML.</summary>
  [Serializable]
  public class ReportInfo {
    public string compname;
    public string compressedXML;
    public string mmfile;
    public string packid;
    public string regkey;
    public string specid;
    public ArrayList others;
  }

  /// <summary>One report of a bulk build: a form spec, or a media spec whose files are in its own sub folder.</summary>
  public class SomeType {
    public bool IsFormSpec;
    public string SavePathExtension;
    public string Name;

    public override string ToString() {
      return Name ?? SavePathExtension;
    }
  }

  /// <summary>Asks which removable drive the media file is to be saved to.</summary>
  public class DisketteChooser : Form {
    private ComboBox cbDrives;

    public string SelectedDrive;

    public DisketteChooser() {
      Label labText = new Label();
      labText.Text = "Choose the drive to save the file to:";
      labText.Location = new Point(12, 12);
      labText.Size = new Size(260, 18);
      cbDrives = new ComboBox();
      cbDrives.DropDownStyle = ComboBoxStyle.DropDownList;
      cbDrives.Location = new Point(12, 34);
      cbDrives.Size = new Size(260, 21);
      foreach (DriveInfo drive in DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Removable))
        cbDrives.Items.Add(drive.Name);
      if (cbDrives.Items.Count > 0)
        cbDrives.SelectedIndex = 0;
      Button bOK = new Button();
      bOK.Text = "OK";
      bOK.Location = new Point(116, 66);
      bOK.Click += delegate {
        if (cbDrives.SelectedItem == null) return;
        SelectedDrive = (string)cbDrives.SelectedItem;
        DialogResult = DialogResult.OK;
        Close();
      };
      Button bCancel = new Button();
      bCancel.Text = "Cancel";
      bCancel.Location = new Point(197, 66);
      bCancel.DialogResult = DialogResult.Cancel;
      Controls.AddRange(new Control[] { labText, cbDrives, bOK, bCancel });
      AcceptButton = bOK;
      CancelButton = bCancel;
      ClientSize = new Size(284, 100);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Save to Disk";
    }
  }
}
