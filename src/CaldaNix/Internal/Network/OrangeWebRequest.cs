/*
 * Writes an HTTP-style request onto the stream owned by Connector and reads the reply into an
 * OrangeWebResponse. SendRequest and SendPush work on pool threads and take turns through a static
 * AutoResetEvent, so each write and read keeps the shared stream to itself. Both set isDone when
 * they finish, and OrangeLink.IsDone polls that flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using CaldaNix.Internal.Network;

namespace CaldaNix.Internal.Network {
  internal class OrangeWebRequest {
    /// <summary>
    /// Shared by all instances and created signalled, so the first waiting worker proceeds at once;
    /// each worker signals it again when it finishes.
    /// </summary>
    private static AutoResetEvent resetEvent = new AutoResetEvent(true);
    private string method = "GET";
    private string protocol = "HTTP/1.1";
    private  byte[] EOL = {13, 10};
    private Dictionary<string, List<string>> headers = new Dictionary<string, List<string>>();
    public OrangeWebResponse response;
    private Stream stream;
    private Uri uri;
    public byte[] bytes = null;
    public bool isDone = false;
    private int maximumRetryCount = 3;
    
    public OrangeWebRequest(string method, Uri uri) {
      response = new OrangeWebResponse();
      this.method = method.ToUpper();
      this.uri = uri;

      SetHeader("Host", this.uri.Host);
    }
    
    /// <summary> Add the header. </summary>
    public void AddHeader(string name, string value) {
      // Names are lowercased and trimmed, so "Content-Type" and " content-type" share one list.
      // AddHeader appends a value, SetHeader replaces all values, and GetHeader returns the first.
      name = name.ToLower().Trim();
      value = value.Trim();
      if (!headers.ContainsKey(name)) {
        headers[name] = new List<string>();
      }
      headers[name].Add(value);
    }

    /// <summary> Get the header value. </summary>
    public string GetHeader(string name) {
      name = name.ToLower().Trim();
      if (!headers.ContainsKey(name)) {
        return null;
      }
      return headers[name][0];
    }

    /// <summary> Set the header value. </summary>
    public void SetHeader(string name, string value) {
      name = name.ToLower().Trim();
      value = value.Trim();
      if (!headers.ContainsKey(name)) {
        headers[name] = new List<string>();
      }
      headers[name].Clear();
      headers[name].Add(value);
    }

    /// <summary> Send a request(If there is a response to receive) .</summary>
    public void SendRequest(byte[] reqBytes = null) {
      this.isDone = false;
      this.bytes = reqBytes;
      // Process , 
      ThreadPool.QueueUserWorkItem( (target) => {
        resetEvent.WaitOne();

        
        // Connection completed waiting 
        int waitCount = 0;	// Number of Retry. 
        // The loop below polls every 100 ms until the connection is valid or RequestTimeout
        // seconds pass; with a timeout of 5 it checks at most 50 times.
        int waitTime = 0;		// Total wait time 
				
        // Wait until you are connected or the timeout elapses
          for (; !Connector.Instance.IsValidConnection && waitTime < OrangeGameInfo.RequestTimeout * 1000; waitTime += 100) {
            System.Threading.Thread.Sleep( 100 );
          }
				
          if (!Connector.Instance.IsValidConnection) {
            response.status = 404;
            response.message = "Failed to connect to server";
            // No write is attempted, so the caller sees status 404.
            waitCount = maximumRetryCount;
          } else {

            // Makes up to maximumRetryCount (3) attempts. A 200 raises the counter to the maximum
            // to end the loop, while a non-200 status or an IOException (408) tries again. Any
            // other exception gives 401 and stops at once. In a do-while, continue goes to the
            // condition, so it still counts as an attempt.
            do {
              try {
                // Get the stream
                stream = Connector.Instance.GetStream();
                if (stream.CanWrite) {
                  WriteToStream(stream, bytes);
                } else {
                  response.status = 401;
                  response.message = "Can't write stream";
                  continue;
                }
              
                response.ReadFromStream(stream); 
                if (response.status == 200) {
                  waitCount = maximumRetryCount;
                } else {
                  continue;
                }
              } catch (IOException e) {
                response.status = 408;
                response.message = "Failed to send request by exception. " + e;
              } catch (Exception e) {
                response.status = 401;
                response.message = "Failed to send request by exception. " + e;
                break;
              }
             } while (++waitCount < maximumRetryCount);
            }

        // isDone is set before the event is released, whatever the outcome, so status and message
        // are final when pollers see it.
        this.isDone = true;
        resetEvent.Set();
      });
    }

    /// <summary> Send a request(If there is no response to receive, and Push) </summary>
    public void SendPush(byte[] reqBytes = null) {
      this.isDone = false;
      this.bytes = reqBytes;
      // Process , 
      ThreadPool.QueueUserWorkItem( (target) => {
        // A push makes one attempt, does not wait for a valid connection and reads no response; a
        // null stream lands in the general catch with 401.
        resetEvent.WaitOne();

        // Get the stream
        try {
          stream = Connector.Instance.GetStream();
          if (stream.CanWrite) {
            WriteToStream(stream, bytes);
          } else {
            response.status = 401;
            response.message = "Can't write stream";
          }
        } catch (Exception e) {
          response.status = 401;
          response.message = "Failed to send push by exception. " + e;
        }

        this.isDone = true;
        resetEvent.Set();
      });
    }

    // Send a request to a stream 
    private void WriteToStream(Stream outputStream, byte[] bytes) {
      BinaryWriter writer = new BinaryWriter(outputStream);
      
      // Request Line
      writer.Write(Encoding.ASCII.GetBytes(method + " " + uri.PathAndQuery + " " + protocol));
      // The request line is the method, the path with its query, and HTTP/1.1, for example "POST
      // /game?a=1 HTTP/1.1", followed by CR LF.
      writer.Write(EOL);

      // Request Header
      foreach (string name in headers.Keys) {
        foreach (string value in headers[name]) {
          writer.Write(Encoding.ASCII.GetBytes(name));
          // Headers go out as name:value with no space after the colon; the char overload writes
          // one byte for ':'.
          writer.Write(':');
          writer.Write(Encoding.ASCII.GetBytes(value));
          writer.Write(EOL);
        }
      }
      
      // Header separator
      if (bytes != null && bytes.Length > 0) {
        // With a body and no Content-Length header set, the length line and the blank line that
        // ends the header block come before the body. Without a body, a single CR LF ends the
        // block.
        if (String.IsNullOrEmpty(GetHeader("Content-Length"))) {
          writer.Write(Encoding.ASCII.GetBytes("Content-Length" + ": " + bytes.Length));
          writer.Write(EOL);
          writer.Write(EOL);
        }
        writer.Write(bytes);
      // Write the EOF
      } else {
        writer.Write(EOL);
      }
    }
  }
}
