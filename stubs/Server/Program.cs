// Stand-in for the game's chat server, which is not part of this project: it listens on
// 127.0.0.1 at the port given as its only argument and sends every text message from any
// client, unchanged, to every connected client, the sender included.
using System.Net;
using System.Net.WebSockets;

var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
listener.Start();
Console.WriteLine("Blox server stand-in on ws://127.0.0.1:" + args[0]);
var clients = new List<WebSocket>();
while (true)
{
    _ = Serve(await listener.GetContextAsync());
}

async Task Serve(HttpListenerContext context)
{
    WebSocket socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
    lock (clients) clients.Add(socket);
    var buffer = new byte[1 << 16];
    try
    {
        while (true)
        {
            var message = new MemoryStream();
            WebSocketReceiveResult received;
            do
            {
                received = await socket.ReceiveAsync(buffer, CancellationToken.None);
                message.Write(buffer, 0, received.Count);
            } while (!received.EndOfMessage);
            if (received.MessageType == WebSocketMessageType.Close) break;
            lock (clients)
            {
                foreach (WebSocket client in clients.Where(c => c.State == WebSocketState.Open))
                {
                    try
                    {
                        client.SendAsync(message.ToArray(), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
                    }
                    catch (AggregateException) { } // a client that went away must not end the sender's connection
                }
            }
        }
    }
    catch (WebSocketException) { }
    lock (clients) clients.Remove(socket);
    if (socket.State == WebSocketState.CloseReceived)
    {
        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
    }
}
