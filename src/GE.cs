using System;
using System.Buffers.Binary;
using System.Collections;
using System.IO;

/// <summary>
/// One packet from a server: its id and payload. Also the wire codec and the packet id table,
/// shared with the server stand-in (no engine types here).
/// Frame: Int32 body length (little-endian), then the head and the payload as tagged values; the
/// head is the key string to a server and the Int16 packet id to a client.
/// Value: a tag byte, then null: nothing; bool: 1 byte; short, int, float: 2, 4, 4 bytes
/// little-endian; string: 7-bit length and UTF-8; list: Int32 count and values; Hashtable: Int32
/// count and pairs of key string and value.
/// </summary>
public class GE
{
    public short PID;
    public ArrayList AL;

    public GE(short pid, ArrayList al)
    {
        PID = pid;
        AL = al;
    }

    /// <summary>
    /// Handler names (the class name after "com"); a packet id is the index here.
    /// </summary>
    static readonly string[] Coms =
    {
        "Init", "Ping", "Register", "Login", "Currency", "Fighters", "AvatarShow", "AvatarBuy",
        "AvatarSwitch", "Lobby", "Wait", "WorldEnter", "WorldExit", "woInfo", "Skills", "Zegar",
        "Spawn", "RemoveWO", "Move", "Attack", "CoolDown", "Anim", "Heal", "Effect", "RunFX",
        "Respawn", "UIKilling", "Announce", "FightStats", "InfoTDM", "EndGameDM", "EndGameTDM",
        "ShopSets", "ShopTokens", "ShopTokensVerify", "ProfileStats", "ProfileRanking", "ProfileHistory"
    };

    public static string pid2com(short pid)
    {
        return Coms[pid];
    }

    public static short com2pid(string com)
    {
        int i = Array.IndexOf(Coms, com);
        if (i < 0) throw new ArgumentException("no packet id for com" + com);
        return (short)i;
    }

    enum Tag : byte { Null, Bool, Short, Int, Float, String, Hashtable, List }

    /// <summary>
    /// One whole frame: head (key string or Int16 packet id) and payload.
    /// </summary>
    public static byte[] Encode(object head, IList payload)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write(0);
        WriteValue(w, head);
        WriteValue(w, payload);
        w.Flush();
        byte[] frame = ms.ToArray();
        BinaryPrimitives.WriteInt32LittleEndian(frame, frame.Length - 4);
        return frame;
    }

    /// <summary>
    /// Reads one frame as { head, payload }; null when the stream ends between frames.
    /// </summary>
    public static object[] Read(Stream s)
    {
        byte[] len = new byte[4];
        int n = s.ReadAtLeast(len, 4, false);
        if (n == 0) return null;
        if (n < 4) throw new EndOfStreamException();
        byte[] body = new byte[BinaryPrimitives.ReadInt32LittleEndian(len)];
        s.ReadExactly(body);
        var r = new BinaryReader(new MemoryStream(body));
        return new object[] { ReadValue(r), ReadValue(r) };
    }

    static void WriteValue(BinaryWriter w, object v)
    {
        switch (v)
        {
            case null: w.Write((byte)Tag.Null); break;
            case bool b: w.Write((byte)Tag.Bool); w.Write(b); break;
            case short s: w.Write((byte)Tag.Short); w.Write(s); break;
            case int i: w.Write((byte)Tag.Int); w.Write(i); break;
            case float f: w.Write((byte)Tag.Float); w.Write(f); break;
            case string t: w.Write((byte)Tag.String); w.Write(t); break;
            case IDictionary d:
                w.Write((byte)Tag.Hashtable); w.Write(d.Count);
                foreach (DictionaryEntry e in d) { w.Write((string)e.Key); WriteValue(w, e.Value); }
                break;
            case IList l:
                w.Write((byte)Tag.List); w.Write(l.Count);
                foreach (object o in l) WriteValue(w, o);
                break;
            default: throw new ArgumentException("no wire form for " + v.GetType());
        }
    }

    static object ReadValue(BinaryReader r)
    {
        switch ((Tag)r.ReadByte())
        {
            case Tag.Null: return null;
            case Tag.Bool: return r.ReadBoolean();
            case Tag.Short: return r.ReadInt16();
            case Tag.Int: return r.ReadInt32();
            case Tag.Float: return r.ReadSingle();
            case Tag.String: return r.ReadString();
            case Tag.Hashtable:
                var h = new Hashtable();
                for (int n = r.ReadInt32(); n > 0; n--) h[r.ReadString()] = ReadValue(r);
                return h;
            case Tag.List:
                var a = new ArrayList();
                for (int n = r.ReadInt32(); n > 0; n--) a.Add(ReadValue(r));
                return a;
            default: throw new InvalidDataException("unknown value tag");
        }
    }
}
