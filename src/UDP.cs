using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public class Module1 {
    public static Byte UDPGlobalPacketID;

    public static void Sleep(int time)
    {
        System.Threading.Thread.Sleep(time);
    }
}

// A packet as it travels: its first BYTESTOFOLLOW + 6 bytes are sent.
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct UDP_PACKET {
    public Byte STARTBYTE;
    public Byte CRC1;
    public Byte CRC2;
    public Byte PACKETID;
    public Byte BYTESTOFOLLOW;
    public Byte COMMAND;
    public fixed Byte DATA[200];
}

public enum UDPERRORS { NO_UDPERRORS = 0, REC_SOCKET_ERR, SEND_SOCKET_ERR, STARTBYTEERR, PACKETIDERR, BYTESTOFLLOWERR, CRCERR, MAX_UDPERRORS }

public enum UDPCOMM_TIMING { REC_BLOCKING_TIME = 5000, PING_REC_BLOCKING_TIME = 500, UDPSEND_BLOCKING_TIME = 1000 }

public enum UDPSIZES { MAX_UDPRECSIZE = 256 }

internal class UDPGlobalObject {
    public static Socket socket;
    public static EndPoint Remote;
    public static UInt32[] UDPErrors;
}

public class DBUDP
{
    //*****************************************************************************
    // Called once on program init
    //*****************************************************************************
    public DBUDP()
    {                        
    }

    //*****************************************************************************
    // Called once to set up connection
    //*****************************************************************************
    public void ConnectionInit(UInt32 ipAddress)
    {       
        UInt32 octet4, octet3, octet2, octet1;
        String HostString;

        octet4 = ipAddress >> 24 & 0xFF;
        octet3 = ipAddress >> 16 & 0xFF;
        octet2 = ipAddress >> 8 & 0xFF;
        octet1  = ipAddress & 0xFF;

        HostString = octet1.ToString() + '.';
        HostString += octet2.ToString() + '.';
        HostString += octet3.ToString() + '.';
        HostString += octet4.ToString();      

        //initialize UDP errors
        UDPGlobalObject.UDPErrors = new UInt32[(int)(UDPERRORS.MAX_UDPERRORS)];            
        for (int i = 0; i < (int)UDPERRORS.MAX_UDPERRORS; i++)
            UDPGlobalObject.UDPErrors[i] = 0;

        //initialize socket, closing the one of the last connection or ping
        if (UDPGlobalObject.socket != null)
            UDPGlobalObject.socket.Close();
        UDPGlobalObject.socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        UDPGlobalObject.socket.ReceiveTimeout = (Int32)(UDPCOMM_TIMING.REC_BLOCKING_TIME); //Timing in mS
        UDPGlobalObject.Remote = new IPEndPoint(IPAddress.Parse(HostString), 5000);  

        //Check socket blocking times are less than UDPCommTiming
        if ((Int32)UDPGlobalObject.socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout) < (Int32)UDPCOMM_TIMING.REC_BLOCKING_TIME)
            UDPGlobalObject.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, (Int32)UDPCOMM_TIMING.REC_BLOCKING_TIME); //Just in case blocking underflow sets timeout to 0, which won't work.
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool ConnectionPing(String ipAddress)
    {
        bool success = false;

        //initialize UDP errors
        UDPGlobalObject.UDPErrors = new UInt32[(int)(UDPERRORS.MAX_UDPERRORS)];
        for (int i = 0; i < (int)UDPERRORS.MAX_UDPERRORS; i++)
            UDPGlobalObject.UDPErrors[i] = 0;

        //initialize socket, closing the one of the last connection or ping
        if (UDPGlobalObject.socket != null)
            UDPGlobalObject.socket.Close();
        UDPGlobalObject.socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        UDPGlobalObject.socket.ReceiveTimeout = (Int32)(UDPCOMM_TIMING.PING_REC_BLOCKING_TIME); //Timing in mS
        UDPGlobalObject.socket.SendTimeout = (Int32)(UDPCOMM_TIMING.UDPSEND_BLOCKING_TIME); //Timing in mS
        UDPGlobalObject.Remote = new IPEndPoint(IPAddress.Parse(ipAddress), 5000);

        //Check socket blocking times are less than UDPCommTiming
        if ((Int32)UDPGlobalObject.socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout) < (Int32)UDPCOMM_TIMING.PING_REC_BLOCKING_TIME)
            UDPGlobalObject.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, (Int32)UDPCOMM_TIMING.PING_REC_BLOCKING_TIME); //Just in case blocking underflow sets timeout to 0, which won't work.

        UDPGlobalObject.socket.EnableBroadcast = true;

        // Sends a device info request; the caller collects the answers with ReceiveData.
        UDP_PACKET packet;
        unsafe
        {
            packet.BYTESTOFOLLOW = 0;
            packet.COMMAND = 1;
            success = SendData(&packet) == (Byte)UDPERRORS.NO_UDPERRORS;
        }
        return success;    
    }

    //*****************************************************************************
    // Called to send Data to DBOS
    //*****************************************************************************

    public unsafe Byte SendData(UDP_PACKET* UDPPacketTx)
    {
        Byte retVal = (Byte)UDPERRORS.NO_UDPERRORS;
        byte[] Buffer = new Byte[UDPPacketTx->BYTESTOFOLLOW + 6];

        UDPPacketTx->STARTBYTE = 0xAA;
        UDPPacketTx->PACKETID = Module1.UDPGlobalPacketID;
        AddCRC(UDPPacketTx);
        Marshal.Copy((IntPtr)UDPPacketTx, Buffer, 0, Buffer.Length);

        try
        {
            UDPGlobalObject.socket.SendTo(Buffer, UDPGlobalObject.Remote);
        }
        catch (SocketException)
        {
            retVal = (Byte)UDPERRORS.SEND_SOCKET_ERR;
            UDPGlobalObject.UDPErrors[retVal] = UDPGlobalObject.UDPErrors[retVal] + 1;
        }
        return retVal;
    }

    //*****************************************************************************
    // Called to receive Data from DBOS
    //*****************************************************************************
    
    public unsafe Byte ReceiveData(UDP_PACKET* UDPPacketRx, [MarshalAs(UnmanagedType.U1)] bool isBroadcast, UInt32* addr)
    {
        int bytesRec = 0;
        byte i;
        Byte retVal;//Error for main callee to manage
        byte[] Buffer = null;
        byte* datObj;

        retVal = (Byte)UDPERRORS.NO_UDPERRORS;
        Buffer = new Byte[(int)UDPSIZES.MAX_UDPRECSIZE];//Buffer must be as big as possible for this to work

        //receive client acknowledge request
        try
        {
            // ReceiveFrom replaces Remote with the sender's endpoint. A timeout raises
            // SocketException and is reported as REC_SOCKET_ERR.
            bytesRec = UDPGlobalObject.socket.ReceiveFrom(Buffer, ref UDPGlobalObject.Remote);
        }
        catch (SocketException)
        {
            retVal = (byte)UDPERRORS.REC_SOCKET_ERR;//socket read error
        }

        //Load Buffer into UDPPacketRx Struct
        if (retVal == (Byte)UDPERRORS.NO_UDPERRORS)
        {
            datObj = (byte*)UDPPacketRx;
            i = 0;
            // A full struct is always copied. Bytes past bytesRec come from the zeroed buffer, so
            // MAX_UDPRECSIZE must be at least sizeof(UDP_PACKET).
            while (i < sizeof(UDP_PACKET))
            {
                datObj[i] = Buffer[i];
                i++;                
            }

            // Check start byte            
            if (UDPPacketRx->STARTBYTE != 0xAA)
                retVal = (byte)UDPERRORS.STARTBYTEERR;           
        }

        //Check it is a packet for this module
        if ((retVal == (Byte)UDPERRORS.NO_UDPERRORS) && UDPPacketRx->PACKETID != Module1.UDPGlobalPacketID)
        {
            retVal = (byte)UDPERRORS.PACKETIDERR;            
        }

        //Check packet receipt length
        if (retVal == (Byte)UDPERRORS.NO_UDPERRORS)
        {
            // A valid packet's datagram length is BYTESTOFOLLOW plus 6, and it may not exceed
            // sizeof(UDP_PACKET). For example, BYTESTOFOLLOW = 10 needs exactly 16 bytes received.
            // The sender's address goes to addr only when this length check passes.
            if ((bytesRec != ((UDPPacketRx->BYTESTOFOLLOW) + 6)) || (bytesRec > sizeof(UDP_PACKET)))
                retVal = (byte)UDPERRORS.BYTESTOFLLOWERR;
            else
                *addr = (UInt32)((IPEndPoint)(UDPGlobalObject.Remote)).Address.Address;
        }

        //Check CRCerr
        if (retVal == (Byte)UDPERRORS.NO_UDPERRORS)
        {
            Byte CRCCheck1, CRCCheck2;
            CRCCheck1 = UDPPacketRx->CRC1;
            CRCCheck2 = UDPPacketRx->CRC2;                     
            // AddCRC overwrites CRC1 and CRC2 in place, so the received values must be saved
            // first. Afterwards the packet holds the recomputed checksums, not the received ones.
            AddCRC(UDPPacketRx);
            if ((UDPPacketRx->CRC1 != CRCCheck1) || (UDPPacketRx->CRC2 != CRCCheck2))
                retVal = (byte)UDPERRORS.CRCERR;                       
        }

        if (retVal != (Byte)UDPERRORS.PACKETIDERR)
        {
            // retVal is used as an array index, so every error code must stay below MAX_UDPERRORS.
            // ConnectionInit or ConnectionPing must run first to create the array.
            UDPGlobalObject.UDPErrors[retVal] = UDPGlobalObject.UDPErrors[retVal] + 1;
        }

        // The expected packet ID advances after every non-broadcast receive, even a failed one.
        if (!isBroadcast)
            Module1.UDPGlobalPacketID++;
         
        return retVal;       
    }   

    public unsafe void AddCRC(UDP_PACKET *udpPacket)
    {
        int iter;
        byte XORBytes = 95;
        byte SumBytes = 245;
        byte* XORPacket = &udpPacket->PACKETID;

        iter = 0;//First byte in CRC checksum List
        // The checksum covers BYTESTOFOLLOW + 3 bytes starting at PACKETID. XOR is seeded with 95,
        // and the sum is seeded with 245 and wraps modulo 256.
        while (iter < ((udpPacket->BYTESTOFOLLOW) + 3))
        {
            XORBytes = (byte)(XORBytes ^ XORPacket[iter]);
            SumBytes = (byte)(SumBytes + XORPacket[iter]);
            iter++;
        }

        udpPacket->CRC1 = XORBytes;
        udpPacket->CRC2 = SumBytes;
    }    
}
