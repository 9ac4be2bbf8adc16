/*
 * Holds the one process-wide socket to the server named by the URI given to Init, and wraps it as
 * a plain stream for http or a TLS stream for https. Init must run before Connect, because Connect
 * reads the stored host, port and scheme. IsValidConnection is the flag other classes poll: it
 * becomes true only once a usable stream exists, and false again on Init or Close. Reconnect is
 * simply Close followed by Connect on the same instance.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Net.Security;
using CaldaNix.Internal.Network;

namespace CaldaNix.Internal.Network {
  internal class Connector
	{
    private Uri uri = null;
    private TcpClient client = null;
    private Stream stream = null;
    private static Connector instance = null;
    
    // makes singleton
    public static Connector Instance {
      get {
        // Created on first access; every caller shares this one instance and its stream.
        if (instance == null) {
          instance = new Connector();
        }
        return instance;
      }
    }

    // destructor
    ~Connector() {
      // process in background thread
      System.Threading.ThreadPool.QueueUserWorkItem((target) => {
        // Closing runs on a pool thread rather than on the finalizer thread itself.
        Close();
      });
    }

    public Uri URI { get { return uri; } }
    public bool IsConnected { get { return (client != null) ? client.Connected : false; } }
    public bool IsValidConnection { get; private set; }

    // Initialize
    public void Init(Uri uri) {
      this.uri = uri;
      this.IsValidConnection = false; // Is true when connection is successful only
      
      // When it's web player
      if (UnityEngine.Application.isWebPlayer) {
        // In the web player the socket policy is prefetched from port 10843 of the host's first
        // resolved address, before any socket is opened.
        SetPolicyServerPort(10843);
      }
    }
		
    // Connect In the network (one connect at a time: it holds the instance's lock)
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void Connect() {
      try
      {
        client = new TcpClient(uri.Host, uri.Port);
        OrangeGameInfo.LocalIpAddress = ((System.Net.IPEndPoint)client.Client.LocalEndPoint).Address.ToString();      	
        if (uri.Scheme.ToLower().Equals("http")) {
          	stream = client.GetStream();            
            this.IsValidConnection = true;
        } else if (uri.Scheme.ToLower().Equals("https")) {
            
            // The handshake checks the server certificate through ValidateServerCertificate. A
            // failed handshake logs, closes the socket and leaves IsValidConnection false. A
            // scheme other than http or https leaves no stream at all.
            SslStream sslStream = new SslStream(client.GetStream(), false,
            new RemoteCertificateValidationCallback(ValidateServerCertificate));
            
            try  {
              sslStream.AuthenticateAsClient(uri.Host);
              stream = sslStream; this.IsValidConnection = true;
            } catch (System.Security.Authentication.AuthenticationException e) {
            	
              Console.WriteLine("Exception: {0}", e.Message);
              if (e.InnerException != null) {
                  Console.WriteLine("Inner exception: {0}", e.InnerException.Message);
              }
              
              Console.WriteLine ("Authentication failed - closing the connection.");
              client.Close();
            }
        }
      } catch (Exception e) {
        Console.WriteLine("Exception: {0}", e.Message);
        if (client != null) client.Close();
      }
    }

    // Reconnect to the network
    public void Reconnect() {
      Close();
      Connect();
    }
		
    // Close the network
    public void Close() {
      // The flag is cleared before the stream is torn down, so pollers stop treating the
      // connection as usable first.
      IsValidConnection = false;

      if (stream != null) { 
      	stream.Close(); 
      	stream = null;
      }

      if (client != null) {
        if (client.Connected) {
      		client.Close();
        }
        client = null;
      }
    }
    
    public Stream GetStream() { 
    	return stream;
    }
    
    // Accepts the certificate only when it validates without errors
    public static bool ValidateServerCertificate(
      object sender,
      System.Security.Cryptography.X509Certificates.X509Certificate certificate,
      System.Security.Cryptography.X509Certificates.X509Chain chain,
      SslPolicyErrors sslPolicyErrors) {
        return sslPolicyErrors == SslPolicyErrors.None;
    }

    // WebPlayer setting 
    private void SetPolicyServerPort(int policySvrPort) {
      System.Net.IPAddress[] addr = System.Net.Dns.GetHostAddresses(uri.Host);
      UnityEngine.Security.PrefetchSocketPolicy(addr[0].ToString(), policySvrPort);
    }
  }
}
