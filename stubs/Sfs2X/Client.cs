// Stand-in for the SmartFox client API (Sfs2X): a client over a real TCP connection. What arrives
// is queued and dispatched to the listeners only by ProcessEvents, on the calling thread. A host off
// this machine fails to connect, and nothing is sent to it.
using System.Collections;
using System.Collections.Concurrent;
using System.Net.Sockets;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sfs2X
{
    public class SmartFox
    {
        readonly ConcurrentQueue<BaseEvent> queue = new ConcurrentQueue<BaseEvent>();
        readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        readonly object writeLock = new object();
        TcpClient client;
        NetworkStream stream;
        volatile bool connected, connecting;

        /// <summary>
        /// Setting this changes nothing in this stub, since events always wait in the queue for
        /// ProcessEvents; in the real client, false makes events fire at once on the client's own
        /// thread.
        /// </summary>
        public bool ThreadSafeMode { get; set; } = true;
        public bool IsConnected => connected;
        public string CurrentZone { get; private set; }
        /// <summary>
        /// Nothing in this stub ever adds to this list, so it stays empty, while the real client
        /// fills it as rooms are joined.
        /// </summary>
        public List<Room> JoinedRooms { get; } = new List<Room>();

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            if (!listeners.TryGetValue(eventType, out var list)) listeners[eventType] = list = new List<EventListenerDelegate>();
            list.Add(listener);
        }

        public void RemoveAllEventListeners() => listeners.Clear();
        public void RemoveEventListener(string eventType, EventListenerDelegate listener) { if (listeners.TryGetValue(eventType, out var list)) list.Remove(listener); }

        /// <summary>Connects in the background; CONNECTION tells how it went.</summary>
        public void Connect(string host, int port)
        {
            if (connected || connecting) return;
            connecting = true;
            new Thread(() =>
            {
                var tcp = new TcpClient();
                try
                {
                    // In this stub any host not on this machine fails with NetworkUnreachable and
                    // CONNECTION reports success as false; the real client connects to remote
                    // hosts.
                    if (!UnityEngine.WWW.OnThisMachine(host)) throw new SocketException((int)SocketError.NetworkUnreachable);
                    tcp.Connect(host, port);
                    client = tcp;
                    stream = tcp.GetStream();
                    connected = true;
                    Enqueue(SFSEvent.CONNECTION, "success", true);
                    new Thread(() => Receive(tcp)) { IsBackground = true }.Start();
                }
                catch (Exception e)
                {
                    tcp.Dispose();
                    Enqueue(SFSEvent.CONNECTION, "success", false, "message", e.Message);
                }
                finally { connecting = false; }
            }) { IsBackground = true }.Start();
        }

        void Receive(TcpClient tcp)
        {
            try
            {
                while (true)
                {
                    SFSObject message = Wire.Read(tcp.GetStream());
                    if (message == null) break;
                    // Only these four message types become events in this stub, and anything else
                    // the server sends is dropped, whereas the real client raises many more kinds
                    // of events.
                    switch (message.GetUtfString("t"))
                    {
                        case "login": Enqueue(SFSEvent.LOGIN, "zone", message.GetUtfString("zone"), "user", message.GetUtfString("user")); break;
                        case "loginError": Enqueue(SFSEvent.LOGIN_ERROR, "errorMessage", message.GetUtfString("errorMessage")); break;
                        case "logout": Enqueue(SFSEvent.LOGOUT); break;
                        case "ext": Enqueue(SFSEvent.EXTENSION_RESPONSE, "cmd", message.GetUtfString("cmd"), "params", message.GetSFSObject("params")); break;
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            if (client == tcp && connected)
            {
                connected = false;
                Enqueue(SFSEvent.CONNECTION_LOST, "reason", "unknown");
            }
        }

        void Enqueue(string type, params object[] keysAndValues)
        {
            var args = new Hashtable();
            for (int i = 0; i < keysAndValues.Length; i += 2) args[keysAndValues[i]] = keysAndValues[i + 1];
            queue.Enqueue(new SFSEvent(type, args));
        }

        /// <summary>Sends a request; before a connection, or after it is gone, it reaches nothing. A login while logged in is refused.</summary>
        public void Send(IRequest request)
        {
            if (request is LoginRequest && CurrentZone != null) throw new InvalidOperationException("You are already logged in. Logout first");
            if (!connected) return;
            try { lock (writeLock) Wire.Write(stream, request.Message); }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        }

        public void ProcessEvents()
        {
            while (queue.TryDequeue(out BaseEvent e))
            {
                if (e.Type == SFSEvent.LOGIN) CurrentZone = (string)e.Params["zone"];
                if (e.Type == SFSEvent.LOGOUT) CurrentZone = null;
                if (listeners.TryGetValue(e.Type, out var list))
                    foreach (EventListenerDelegate listener in list.ToList()) listener(e);
            }
        }

        /// <summary>Closes the connection; CONNECTION_LOST follows with the reason "manual".</summary>
        public void Disconnect()
        {
            if (!connected) return;
            connected = false;
            client.Dispose();
            CurrentZone = null;
            Enqueue(SFSEvent.CONNECTION_LOST, "reason", "manual");
        }
    }
}

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public BaseEvent(string type, IDictionary args) { Type = type; Params = args; }
        public string Type { get; }
        public IDictionary Params { get; }
    }

    public class SFSEvent : BaseEvent
    {
        public const string CONNECTION = "connection";
        public const string CONNECTION_LOST = "connectionLost";
        public const string LOGIN = "login";
        public const string LOGIN_ERROR = "loginError";
        public const string LOGOUT = "logout";
        public const string EXTENSION_RESPONSE = "extensionResponse";
        public SFSEvent(string type, IDictionary args) : base(type, args) { }
    }

    /// <summary>The stand-in's wire: each message is an SFSObject, sent as its length and its bytes.</summary>
    public static class Wire
    {
        public static void Write(Stream stream, ISFSObject message)
        {
            byte[] body = message.ToBinary();
            stream.Write(BitConverter.GetBytes(body.Length));
            stream.Write(body);
            stream.Flush();
        }

        /// <summary>The next message, or null when the other side has closed.</summary>
        public static SFSObject Read(Stream stream)
        {
            byte[] head = new byte[4];
            if (!Fill(stream, head)) return null;
            byte[] body = new byte[BitConverter.ToInt32(head)];
            return Fill(stream, body) ? SFSObject.NewFromBinaryData(body) : null;
        }

        static bool Fill(Stream stream, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
            return true;
        }
    }
}

namespace Sfs2X.Entities
{
    public class Room
    {
        public string Name { get; set; }
        public override string ToString() => "[Room: " + Name + "]";
    }
}

namespace Sfs2X.Requests
{
    public interface IRequest
    {
        ISFSObject Message { get; }
    }

    public class ExtensionRequest : IRequest
    {
        public ExtensionRequest(string extCmd, ISFSObject parameters)
        {
            Message = new SFSObject();
            Message.PutUtfString("t", "ext");
            Message.PutUtfString("cmd", extCmd);
            Message.PutSFSObject("params", parameters);
        }
        public ISFSObject Message { get; }
    }

    public class LoginRequest : IRequest
    {
        public LoginRequest(string userName, string password, string zoneName)
        {
            Message = new SFSObject();
            Message.PutUtfString("t", "login");
            Message.PutUtfString("user", userName);
            Message.PutUtfString("pass", password);
            Message.PutUtfString("zone", zoneName);
        }
        public ISFSObject Message { get; }
    }

    public class LogoutRequest : IRequest
    {
        public LogoutRequest()
        {
            Message = new SFSObject();
            Message.PutUtfString("t", "logout");
        }
        public ISFSObject Message { get; }
    }
}
