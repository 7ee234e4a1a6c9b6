/*
 * Adapts the Tls base class to the main form. TlsMgr fixes the protocol namespace and envelope
 * names. Its overrides of the base callbacks turn connection, response and timer events into
 * progress-bar, status and view changes on the owning FMain. Connect fills in the address,
 * certificate, key and mode before calling DoConnect, and resets the UI through the abort handler
 * when no link results.
 */
using System.Windows.Forms;

namespace ObdeVik
{
  // interface with the Tls.cs - class
  partial class FMain
  {
    public class TlsMgr : Tls
    {
      /// <summary>
      /// Owning form whose controls, views and logging every callback below updates.
      /// </summary>
      private FMain parent;

      public TlsMgr(FMain _parent) : base(_parent) 
      {
        this.parent               = _parent;
        this.Namespace            = "urn:schema-smgw:hgp-3-0";
        // Client and server sides use the same incoming and outgoing envelope names.
        this.EnvelopeIn           = "envelope-service-in";
        this.EnvelopeOut          = "envelope-service-out";
        this.EnvelopeServerIn     = "envelope-service-in";
        this.EnvelopeServerOut    = "envelope-service-out";
        this.SuppressAllErrorMessage = true;
      }

      public override void OnConnectionFeedback(string info) 
      {
        // Connected holds the base class's current state after the event that triggered this
        // feedback.
        if (Connected)
        {
          parent.pFeed.Value = 100;
          if (IsTimeout)
          {
            parent.uccurrent.TabIndex++;
            parent.LogAndStatus(info, MessageBoxIcon.Exclamation);
          }
          else
          {
            parent.LogAndStatus(info);
            // A successful connect without timeout opens the System view directly.
            parent.MenuSystem_Click(null, null);
          }
        }
        else
        {
          parent.pFeed.Value = 0;
          DialogResult dr;
          if (IsTimeout)
          {
            parent.uccurrent.TabIndex++;
            dr = parent.LogAndStatus("Connection timeout occured or connection lost!\n\nSwitch to LogIn window? " + info, MessageBoxIcon.Exclamation);
          }
          else
          // workaround, if we could not connect then dont ask about switching the GUI
          if (parent.uccurrent == parent.uclogin)
          {
            // On the login view, a failed connect asks no question; OK falls through to DoLogout,
            // which reloads the login view.
            dr = DialogResult.OK;
          }
          else
          {
            dr = parent.LogAndStatus("Disconnected!\n\nSwitch to LogIn window? " + info, MessageBoxIcon.Exclamation);
          }
          // Only Cancel keeps the current view; any other answer disconnects and reloads the login
          // view.
          if (dr != DialogResult.Cancel)
          {
            parent.DoLogout();
          }
        }
        // The IsConnected setter only recolors the debug button, and the UI is re-enabled in every
        // branch.
        parent.IsConnected = Connected;
        parent.MenuLeiste.Enabled = true;
        parent.P_Body.Enabled = true;
      }

      public override void OnResponse()
      {
        Application.DoEvents();
        parent.pFeed.Visible = false;
        parent.uccurrent.TabIndex++;
      }

      /// <summary>
      /// Drives the countdown in TB_Status. A nonzero start value begins a run, for example "30";
      /// each later tick parses the shown number and lowers it to "29", then "28". A stopped timer
      /// clears the box.
      /// </summary>
      public override void OnUpdateTimeout(bool _isTimerRunning, int _startValue)
      {
        // Falls der Timer nicht mehr aktiv ist, alles auf Anfang zurücksetzen
        if (false == _isTimerRunning) { parent.Status = ""; return; }
        // falls es sich um eine neuen Timer-Durchlauf handelt, Startwert zuweisen
        else if (0 != _startValue) { parent.Status = _startValue.ToString(); }
        else { parent.Status = (int.Parse(parent.Status) - 1).ToString(); }
      }

      public void Connect(string cert, string key, string ipadr, string port, bool isServer)
      {
        this.Address = ipadr + ":" + port;
        this.tlsServer.Cert = cert;
        this.tlsServer.Key = key;
        this.IsServerMode = isServer;

        parent.LogAndStatus("connection, please wait...");
        parent.pFeed.Visible = true;
        Application.DoEvents();
        this.DoConnect(); // before this we need to have set all stuff for the server!

        // After DoConnect returns, the abort handler hides the progress bar, stops the timer and
        // re-enables the UI.
        if (!this.tlsServer.IsConnected)
        {
          parent.B_Abort_Click(null, null);
          parent.LogAndStatus("connection could not be established");
        }
      }

    }
  }
}
