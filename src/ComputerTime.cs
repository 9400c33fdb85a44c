/*
 * Shows the in-game term and month, read from worldData every frame. GetNetDateTime separately
 * asks a time server over TCP port 13, the daytime protocol, and parses its reply. On any
 * exception it falls back to the local clock.
 */
using System;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ComputerTime : MonoBehaviour
{
    public Text text;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The text is rebuilt each frame, so changes to dateData show at once.
        DateData dateData = MonoSingleton<GameManager>.Instance.worldData.dateData;
        text.text = "第" + dateData.term + "学期 " + dateData.mouth + "月";
    }
    public DateTime GetNetDateTime()
    {
        // socket 编程
        Socket socket = null;
        try
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Connect and Receive block, so the calling thread waits for the server.
            socket.Connect("time.nist.gov",13);
            byte[] bytes = new byte[2048];
            int n = socket.Receive(bytes);
            if (n <= 0)
            {
                //未取得时间
            }
            string uk = Encoding.ASCII.GetString(bytes);
            // The reply is split on spaces: field 1 holds the date and field 2 the time.
            string[] split = uk.Split(' ');
            // A date YY-MM-DD and a time HH:MM:SS become YY-MM-DDHHMMSS, which matches the parse
            // format below.
            split[2] = split[2].Replace(":","");
            string cs = split[1] + split[2];
            // The result has an unspecified Kind; no time-zone conversion is applied.
            DateTime dateTime = DateTime.ParseExact(cs, "yy-MM-ddHHmmss", null);
            return dateTime;
        }
        catch(Exception e)
        {
            // Connection, receive and parse failures are logged and fall through to the local time
            // below.
            Debug.LogException(e);
            //未取得时间
        }
        finally
        {
            // The socket is closed on both the return path and the failure path.
            if (socket != null)
                socket.Close();
        }
        return DateTime.Now;
    }
}
