/*
 * Wraps one binary request or push over the shared Connector connection and exposes its result for
 * polling. Init stores the server URI and starts Connect, which runs a connecting worker alongside
 * two watchdogs that force a reconnect if no valid connection appears within 4 or 8 seconds and
 * none is left once a connect still under way has ended. Each new instance builds a POST request,
 * restarts the connection if it was lost after a first success, and hands the bytes to
 * OrangeWebRequest. Callers then poll IsDone and read Bytes, Text or Error.
 */
using System;
using System.Threading;
using CaldaNix.Internal.Network;

namespace CaldaNix.Internal.Network {
	internal class OrangeLink {
    /// <summary>
    /// Set only after some connection attempt has succeeded; the constructor uses it to decide
    /// whether to recover the session.
    /// </summary>
    private static bool isInit = false;
    
    /// <summary> Indicating request response completion. </summary>
    public bool IsDone { get { return (web != null) ? web.isDone : false; } }
    /// <summary> Receive response byte array </summary>
    public byte[] Bytes { get { return (web != null) ? web.response.bytes : null; } }
    /// <summary> Receive response text </summary>
    public string Text { get { return (web != null) ? web.response.Text: null; } }
    /// <summary> Indicating the receive error code </summary>
    public string Error { get { return (web != null && web.response.status != 200) ? web.response.status.ToString() : null; } }
    /// <summary> Indicating the receive error message </summary>
    public string ErrorMessage { get { return (web != null && web.response.status != 200) ? web.response.message : null; } }

    private OrangeWebRequest web;

    /// <summary> Connect to the server </summary>
    public static void Init(string url) {
      // Initializing
      Connector.Instance.Init(new Uri(url));
      // Connect
      Connect();
    }
    
    /// <summary>
    /// Lets EndConnection close the "LH" profiling section once per Connect, even though several
    /// workers may report success.
    /// </summary>
    private static bool isFirstCall = false;
    
    private static void Connect() {
      BeginConnection();
      // Connect ,
      ThreadPool.QueueUserWorkItem( (target) => {
        // Connect blocks on this pool thread; the flag is checked once, when it returns.
        Connector.Instance.Connect();
        if (Connector.Instance.IsValidConnection) {
          EndConnection();
          isInit = true;
        }
      });
      
      // Reconnect if not connected within 4 seconds
      ThreadPool.QueueUserWorkItem( (target) => {
        int i = 0;
        // Polls every 100 ms, so 40 sleeps make the 4-second limit. It then waits for a connect
        // still under way, and only if that left no valid connection does Reconnect close whatever
        // the first worker built and connect again.
        while (i < 4000) {
          System.Threading.Thread.Sleep(100);
          i += 100;
          if (Connector.Instance.IsValidConnection) { EndConnection(); isInit = true; return; }
        }
        lock (Connector.Instance) { if (!Connector.Instance.IsValidConnection) Connector.Instance.Reconnect(); }
      });
      
      // Reconnect if not connected within 8 seconds
      ThreadPool.QueueUserWorkItem( (target) => {
        int i = 0;
        while (i < 8000) {
          System.Threading.Thread.Sleep(100);
          i += 100;
          if (Connector.Instance.IsValidConnection) { EndConnection(); isInit = true; return; }
        }
        lock (Connector.Instance) { if (!Connector.Instance.IsValidConnection) Connector.Instance.Reconnect(); }
      });
    }
    
    /// <summary> Disconnect the server. </summary>
    public static void Close() {
      // To be executed asynchronously
      ThreadPool.QueueUserWorkItem( (target) => {
        Connector.Instance.Close();
      });
    }

    /// <summary> Send to the server </summary>
    public OrangeLink(byte[] bytes = null, bool usePush = false, bool canRecoverSession = false) {
      // Set form
      SetForm(Connector.Instance.URI);
      
      // Reconnect if the network of the first call is not connected, Prevention of cases other than the init
      if (canRecoverSession && !Connector.Instance.IsConnected && isInit) {
        // Recover session
        Connect();
      }
      
      // Process according to the packet type
      if (usePush) {
        // A push only writes the bytes; SendRequest also reads a response and retries.
        web.SendPush(bytes);
      } else {
        web.SendRequest(bytes);
      }
    }

    // Make a form
    private void SetForm(Uri uri) {
      // Every instance posts to the same URI as the shared connection.
      web = new OrangeWebRequest("POST", uri);
      web.SetHeader("Connection", "Keep-Alive");
      web.SetHeader("Content-Type", "application/octet-stream");
    }
    
    // Profiling
    private static void BeginConnection() {
      isFirstCall = false;
      InternalReport.Instance.profiling.BeginSection("LH");
    }
    
    // Profiling
    private static void EndConnection() {
      if (isFirstCall) return;
      InternalReport.Instance.profiling.EndSection("LH");
      isFirstCall = true;
    }
	}
}
