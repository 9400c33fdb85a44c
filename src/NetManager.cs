using UnityEngine;
using System.Net.Sockets;
using System.Net;
using System.Text;
using LitJson;

public class NetManager : MonoSingleton<NetManager>
{
    /// <summary>
    /// Sends the text as a single UTF-8 UDP datagram to the endpoint NETMANAGER_ENDPOINT names
    /// ("address:port"), by default 203.0.113.10:4466. No reply is read.
    /// </summary>
    public void Send(string ss)
    {
        byte[] buffer = new byte[1024];
        string[] endpoint = (System.Environment.GetEnvironmentVariable("NETMANAGER_ENDPOINT") ?? "203.0.113.10:4466").Split(':');
        IPEndPoint point = new IPEndPoint(IPAddress.Parse(endpoint[0]), int.Parse(endpoint[1]));

        //1创建客户端套接字
        Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        buffer = Encoding.UTF8.GetBytes(ss);
        sock.SendTo(buffer, buffer.Length, SocketFlags.None, point);
    }


    public void UpdateMessage()
    {
        
    }

}
