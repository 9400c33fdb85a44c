using UnityEngine;
using System.Net.Sockets;
using System.Net;
using System.Text;
using LitJson;

public class NetManager : MonoSingleton<NetManager>
{
    /// <summary>
    /// Sends the text as a single UTF-8 UDP datagram to a fixed endpoint. No reply is read.
    /// </summary>
    public void Send(string ss)
    {
        byte[] buffer = new byte[1024];
        IPEndPoint point = new IPEndPoint(IPAddress.Parse("203.0.113.10"), 4466);

        //1创建客户端套接字
        Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        buffer = Encoding.UTF8.GetBytes(ss);
        sock.SendTo(buffer, buffer.Length, SocketFlags.None, point);
    }


    public void UpdateMessage()
    {
        
    }

}
