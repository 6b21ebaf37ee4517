// Stand-in for the SmartFox client API (Sfs2X): typed key/value objects and their wire form,
// which is this stand-in's own (the stand-in server reads and writes it too).
using System.Text;

namespace Sfs2X.Entities.Data
{
    /// <summary>
    /// This stub's interface has only bool, int, long, string, int arrays, string arrays and nested
    /// objects, while the real ISFSObject also holds bytes, shorts, floats, doubles and more, with
    /// a getter and putter for each.
    /// </summary>
    public interface ISFSObject
    {
        void PutUtfString(string key, string value);
        void PutInt(string key, int value);
        void PutLong(string key, long value);
        void PutBool(string key, bool value);
        void PutIntArray(string key, int[] value);
        void PutUtfStringArray(string key, string[] value);
        void PutSFSObject(string key, ISFSObject value);
        string GetUtfString(string key);
        int GetInt(string key);
        long GetLong(string key);
        bool GetBool(string key);
        int[] GetIntArray(string key);
        string[] GetUtfStringArray(string key);
        ISFSObject GetSFSObject(string key);
        bool ContainsKey(string key);
        string GetDump();
        byte[] ToBinary();
    }

    /// <summary>Typed values by key; a missing key, or one of another type, reads as the type's default.</summary>
    public class SFSObject : ISFSObject
    {
        /// <summary>
        /// These type codes are this stub's own wire numbering and do not match the type ids of the
        /// real SmartFox binary protocol.
        /// </summary>
        enum Kind : byte { Bool = 1, Int, Long, UtfString, IntArray, UtfStringArray, Object }

        readonly Dictionary<string, (Kind kind, object value)> data = new Dictionary<string, (Kind, object)>();

        public void PutUtfString(string key, string value) => data[key] = (Kind.UtfString, value ?? "");
        public void PutInt(string key, int value) => data[key] = (Kind.Int, value);
        public void PutLong(string key, long value) => data[key] = (Kind.Long, value);
        public void PutBool(string key, bool value) => data[key] = (Kind.Bool, value);
        public void PutIntArray(string key, int[] value) => data[key] = (Kind.IntArray, value ?? new int[0]);
        public void PutUtfStringArray(string key, string[] value) => data[key] = (Kind.UtfStringArray, value ?? new string[0]);
        public void PutSFSObject(string key, ISFSObject value) => data[key] = (Kind.Object, value ?? new SFSObject());

        T Get<T>(string key, Kind kind) => data.TryGetValue(key, out var v) && v.kind == kind ? (T)v.value : default;
        public string GetUtfString(string key) => Get<string>(key, Kind.UtfString);
        public int GetInt(string key) => Get<int>(key, Kind.Int);
        public long GetLong(string key) => Get<long>(key, Kind.Long);
        public bool GetBool(string key) => Get<bool>(key, Kind.Bool);
        public int[] GetIntArray(string key) => Get<int[]>(key, Kind.IntArray);
        public string[] GetUtfStringArray(string key) => Get<string[]>(key, Kind.UtfStringArray);
        public ISFSObject GetSFSObject(string key) => Get<ISFSObject>(key, Kind.Object);
        public bool ContainsKey(string key) => data.ContainsKey(key);

        public string GetDump()
        {
            var dump = new StringBuilder();
            foreach (var kv in data)
            {
                object v = kv.Value.value;
                string shown = v is ISFSObject o ? "{\n" + o.GetDump() + "}" : v is Array a ? "[" + string.Join(", ", a.Cast<object>()) + "]" : v.ToString();
                dump.Append('(').Append(kv.Value.kind).Append(") ").Append(kv.Key).Append(": ").Append(shown).Append('\n');
            }
            return dump.ToString();
        }

        public byte[] ToBinary()
        {
            var stream = new MemoryStream();
            using (var w = new BinaryWriter(stream)) Write(w);
            return stream.ToArray();
        }

        void Write(BinaryWriter w)
        {
            w.Write(data.Count);
            foreach (var kv in data)
            {
                w.Write(kv.Key);
                w.Write((byte)kv.Value.kind);
                switch (kv.Value.value)
                {
                    case bool b: w.Write(b); break;
                    case int i: w.Write(i); break;
                    case long l: w.Write(l); break;
                    case string s: w.Write(s); break;
                    case int[] ints: w.Write(ints.Length); foreach (int i in ints) w.Write(i); break;
                    case string[] strings: w.Write(strings.Length); foreach (string s in strings) w.Write(s); break;
                    case SFSObject o: o.Write(w); break;
                }
            }
        }

        public static SFSObject NewFromBinaryData(byte[] bytes)
        {
            using var r = new BinaryReader(new MemoryStream(bytes));
            return Read(r);
        }

        static SFSObject Read(BinaryReader r)
        {
            var o = new SFSObject();
            for (int n = r.ReadInt32(); n > 0; n--)
            {
                string key = r.ReadString();
                var kind = (Kind)r.ReadByte();
                object value = kind switch
                {
                    Kind.Bool => r.ReadBoolean(),
                    Kind.Int => r.ReadInt32(),
                    Kind.Long => r.ReadInt64(),
                    Kind.UtfString => r.ReadString(),
                    Kind.IntArray => Enumerable.Range(0, r.ReadInt32()).Select(_ => r.ReadInt32()).ToArray(),
                    Kind.UtfStringArray => Enumerable.Range(0, r.ReadInt32()).Select(_ => r.ReadString()).ToArray(),
                    Kind.Object => Read(r),
                    _ => throw new InvalidDataException("unknown type " + kind),
                };
                o.data[key] = (kind, value);
            }
            return o;
        }
    }
}
