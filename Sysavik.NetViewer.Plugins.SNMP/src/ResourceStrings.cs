using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;




internal static class ResourceStrings {

    [Flags]
    private enum CallerKind {
        NoDeclaringType = 1,
        ForeignAssembly = 2,
        RuntimeHandle = 4,
        OwnAssembly = 16
    }

    private static int _entropy;
    private static CallerKind _callerKind;
    private static byte[] _sharedKey;
    private static byte[] _publicKeyToken;
    private static int _sessionKey;
    private static BinaryStreamReader _reader;
    private static IntStringTable _cache;
    private static int _state;
    private static short _sharedKeyLength;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static ResourceStrings() {
        _cache = new IntStringTable(189);
        StackTrace _trace = new StackTrace(1, false);
        StackFrame _frame = _trace.GetFrame(0);
        int _entropyPart = 1801378656;
        MethodBase _method = _frame == null ? null : _frame.GetMethod();
        if (_frame != null) {
            _entropyPart ^= 314179584;
        }

        Type _caller = (_method == null) ? null : _method.DeclaringType;
        if (_caller == typeof(RuntimeMethodHandle)) {
            _entropyPart ^= 807;
            _callerKind |= CallerKind.RuntimeHandle;
        } else if (_caller == null) {
            _callerKind |= CallerKind.NoDeclaringType;
            _entropyPart ^= 37046;
        } else if (_caller.Assembly != typeof(ResourceStrings).Assembly) {
            _entropyPart ^= 724202217;
            _callerKind |= CallerKind.ForeignAssembly;
        } else {
            _callerKind |= CallerKind.OwnAssembly;
            _entropyPart ^= 24036;
        }

        _entropy += _entropyPart;
    }

    /// <summary>
    /// Expands an LZ-style stream into target until target is full. Each flag byte governs the next
    /// eight items: a set bit marks a two-byte back-reference and a clear bit marks one literal
    /// byte.
    /// </summary>
    private static void Decompress(byte[] source, Int32 pos, byte[] target) {
        int written = 0;
        int flags = 0;

        // Starting at 128 makes the first shift reach 256, so a flag byte is read before the first
        // item.
        int bit = 128;
        int _end = target.Length;

        while (written < _end) {
            if ((bit = bit << 1) == 256) {
                bit = 1;
                flags = source[pos++];
            }

            if ((flags & bit) != 0) {
                // The top 6 bits give a copy length of 3 to 66 and the low 10 bits give a distance
                // of 0 to 1023. For example, the bytes 0x14 0x05 copy 8 bytes from 5 back.
                int _len = (source[pos] >> 2) + 3;
                int _off = ((source[pos] << 8 | source[pos + 1]) & 0x3FF);
                pos += 2;

                int _ptr = written - _off;
                // A reference before the start of the output stops decoding and leaves the rest of
                // target zero.
                if (_ptr < 0) return;
                // Copies byte by byte, so a distance shorter than the length repeats recent
                // output.
                while ((--_len) >= 0 && written < _end)
                    target[written++] = target[_ptr++];
            } else {
                target[written++] = source[pos++];
            }
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static String DecodeString(int token) {
        int salt = 867921802;
        int mix = salt + -1798506544;
        IntStringTable _lock = _cache;
        Monitor.Enter(_lock);
        try {
            byte[] prefix;
            int header;
            int key;
            // Loops only to follow redirect records (header -2), which substitute another token
            // and look it up again, starting with the cache.
            while (true) {
                string cached = _cache.Find(token);
                if (cached != null) {
                    return cached;
                }

                // The resource reader and session key are set up lazily on the first uncached
                // lookup.
                if (_reader == null) {
                    Assembly _assembly = Assembly.GetExecutingAssembly();
                    _state |= 1610370;

                    StringBuilder _name = new StringBuilder();
                    int _part = -1261643825 + salt ^ mix;
                    _name.Append((char)_part).Append((char)(_part >> 16));
                    _part = (-617486103 ^ salt) - mix;
                    _name.Append((char)_part).Append((char)(_part >> 16));
                    _part = salt + -1261447214 ^ mix;
                    _name.Append((char)(_part >> 16)).Append((char)_part);
                    _part = (salt ^ 1681577761) + mix;
                    _name.Append((char)_part).Append((char)(_part >> 16));
                    _part = salt + -1260906542 - mix;
                    _name.Append((char)(_part >> 16)).Append((char)_part);
                    _part = 474330857 - salt ^ mix;
                    _name.Append((char)_part).Append((char)(_part >> 16));
                    _part = 600262946 + salt + mix;
                    _name.Append((char)(_part >> 16)).Append((char)_part);
                    Stream _stream = _assembly.GetManifestResourceStream(_name.ToString());

                    StackTrace _trace = new StackTrace(1, false);
                    _state ^= 6471;
                    StackFrame _frame = _trace.GetFrame(0);
                    MethodBase _method = _frame == null ? null : _frame.GetMethod();
                    _state ^= 128;
                    Type _caller = (_method == null) ? null : _method.DeclaringType;
                    if (_frame == null) {
                        _state ^= 219315;
                    }

                    bool _native = (_caller == typeof(RuntimeMethodHandle));
                    _state ^= 160;
                    if (!_native) {
                        _native = (_caller == null);
                        if (_native) {
                            _state ^= 219283;
                        }
                    }

                    if (_native == (_trace != null)) {
                        _state ^= 32;
                    }
                    _state ^= 6503;

                    _reader = new BinaryStreamReader(_stream);
                    // A nonzero first field means one key prefix shared by all entries. Zero means
                    // a fixed prefix length follows, and -1 in that field means each entry stores
                    // its own length.
                    short _keyLength = (short)(_reader.ReadInt16() ^ -16759);
                    if (_keyLength == 0)
                        _sharedKeyLength = (short)(_reader.ReadInt16() ^ 1839);
                    else
                        _sharedKey = _reader.ReadBytes(_keyLength);

                    AssemblyName _assemblyName;
                    try {
                        _assemblyName = _assembly.GetName();
                    } catch {
                        _assemblyName = new AssemblyName(_assembly.FullName);
                    }

                    _publicKeyToken = _assemblyName.GetPublicKeyToken();
                    if (_publicKeyToken != null && 0 == _publicKeyToken.Length)
                        _publicKeyToken = null;

                    key = _entropy;
                    // The static-constructor entropy is consumed once here and cleared.
                    _entropy = 0;
                    long _ticks = h.df();
                    key ^= (int)(uint)_ticks;
                    key ^= 1916803626;
                    key ^= 119553299;
                    key ^= 715364;
                    key ^= -459080343;
                    _sessionKey = key;
                    _state = (_state & 0x0FFFFF72) ^ 6788;
                    if ((_callerKind & CallerKind.OwnAssembly) == 0) {
                        _state = 43962;
                    }
                } else {
                    key = _sessionKey;
                }

                // When the class was first used from outside its own assembly, every lookup
                // returns the fixed three-character text.
                if (_state == 43962) {
                    return new string(new char[] { 'X', '0', 'X' });
                }

                int _position = token ^ -55671567 ^ key;
                _position ^= 293186417;

                _reader.GetBaseStream().Position = _position;

                if (_sharedKey != null) {
                    prefix = _sharedKey;
                } else {
                    short _prefixLength;
                    if (_sharedKeyLength == -1)
                        _prefixLength = (short)(_reader.ReadInt16() ^ 30626 ^ _position);
                    else
                        _prefixLength = _sharedKeyLength;

                    if (_prefixLength == 0) {
                        prefix = null;
                    } else {
                        prefix = _reader.ReadBytes(_prefixLength);
                        // Per-entry prefixes are unmasked with the session key, one byte of the
                        // key per position, cycling every 4 bytes.
                        for (int i = 0; i != prefix.Length; i++) prefix[i] ^= (byte)(_sessionKey >> ((i & 3) << 3));
                    }
                }

                header = _reader.ReadInt32() ^ _position ^ 1786624928 ^ key;
                if (header != -2) {
                    break;
                }

                byte[] _redirect = _reader.ReadBytes(4);
                token = 1786624928 ^ key;
                token = (_redirect[2] | _redirect[3] << 16 | _redirect[0] << 8 | _redirect[1] << 24) ^ -token;
            }

            // Header layout: bit 31 means compressed, bit 30 means one byte per character, bit 29
            // means the result is not cached, and the low 28 bits hold the stored byte length.
            bool compressed = (header & int.MinValue) != 0;
            bool transient = (header & 0x20000000) != 0;
            bool ascii = (header & 0x40000000) != 0;
            int length = header & 0x0FFFFFFF;

            byte[] data = w.er(prefix, _reader.ReadBytes(length));

            if ((_publicKeyToken != null) == (_state == 1607814)) {
                for (int i = 0; i < length; i++) {
                    byte _mask = _publicKeyToken[i & 0x7];
                    // rol by 3
                    _mask = (byte)(_mask << 3 | _mask >> 5);

                    data[i] = (byte)(data[i] ^ _mask);
                }
            }

            int check = _state - 12;

            byte[] bytes;
            int byteCount;
            if (!compressed) {
                bytes = data;
                byteCount = length;
            } else {
                // Compressed entries start with their expanded size in 4 bytes, ordered as bytes
                // 1, 0, 3, 2 from high to low.
                byteCount = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
                bytes = new byte[byteCount];
                Decompress(data, 4, bytes);
            }

            string result;
            if (ascii && check == 1607802) {
                char[] chars = new char[byteCount];
                // Single-byte text is widened directly to chars, so only codes 0 to 255 are
                // possible.
                for (int i = 0; i < byteCount; i++) chars[i] = (char)bytes[i];

                result = new string(chars);
            } else {
                result = Encoding.Unicode.GetString(bytes, 0, bytes.Length);
            }

            check += (127 + (check & 3)) << 5;
            if (check != 1611930) {
                int number = (token + length) ^ 936568 ^ (check & 1293);
                result = number.ToString("X");
            }

            // Transient results are returned without being cached or interned.
            if (!transient) {
                result = String.Intern(result);
                _cache.Insert(token, result);
                // Once all 189 expected entries are cached, the resource stream is closed and the
                // key material is dropped.
                if (_cache.Count() == 189) {
                    _reader.Close();
                    _reader = null;
                    _publicKeyToken = null;
                    _sharedKey = null;
                }
            }

            return result;
        }
        finally {
            Monitor.Exit(_lock);
        }
    }

    /// <summary>
    /// Minimal little-endian reader over the resource stream.
    /// </summary>
    private sealed class BinaryStreamReader {
        private Stream _stream;
        private byte[] _buffer;

        public BinaryStreamReader(Stream stream) {
            _stream = stream;
            _buffer = new byte[4];
        }

        public Stream GetBaseStream() {
            return _stream;
        }

        public short ReadInt16() {
            Fill(2);
            return (short)(_buffer[0] | _buffer[1] << 8);
        }

        public int ReadInt32() {
            Fill(4);
            return _buffer[0] | _buffer[1] << 8 | _buffer[2] << 16 | _buffer[3] << 24;
        }

        private void ThrowEndOfStream() {
            throw new EndOfStreamException();
        }

        /// <summary>
        /// Throws EndOfStreamException if the stream ends before count bytes arrive.
        /// </summary>
        private void Fill(int count) {
            int offset = 0;
            int read = 0;
            if (count == 1) {
                read = _stream.ReadByte();
                if (read == -1) {
                    ThrowEndOfStream();
                }
                _buffer[0] = (byte)read;
                return;
            }
            do {
                read = _stream.Read(_buffer, offset, count - offset);
                if (read == 0) ThrowEndOfStream();
                offset += read;
            } while (offset < count);
        }

        public void Close() {
            Stream _closing = _stream;
            _stream = null;
            if (null != _closing)
                _closing.Close();
            _buffer = null;
        }

        /// <summary>
        /// Returns fewer bytes than requested, without throwing, if the stream ends early.
        /// </summary>
        public byte[] ReadBytes(int count) {
            if (count < 0)
                throw new ArgumentOutOfRangeException();

            byte[] a = new byte[count];
            int z = 0;

            do {
                int zz = _stream.Read(a, z, count);
                if (zz == 0) {
                    break;
                }

                z += zz;
                count -= zz;
            } while (count > 0);

            if (z != a.Length) {
                byte[] _trimmed = new byte[z];
                Buffer.BlockCopy(a, 0, _trimmed, 0, z);
                a = _trimmed;
            }

            return a;
        }
    }

    [System.Reflection.DefaultMember("Item")]
    internal sealed class IntStringTable {
        private Bucket[] _buckets;
        private int _count;

        public IntStringTable() {
            _buckets = new Bucket[16];
        }

        /// <summary>
        /// Rounds up to a power of two at least twice the capacity, because slots are chosen by
        /// masking. For example, 189 becomes 512. On overflow it falls back to 16.
        /// </summary>
        public IntStringTable(int initialCapacity)
        {
            int _size = 16;
            initialCapacity <<= 1;
            while (_size < initialCapacity && _size > 0)
              _size <<= 1;
            if (_size < 0) {
              _size = 16;
            }
            _buckets = new Bucket[_size];
        }

        public int Count() {
            return _count;
        }

        // only call with lock
        private void Grow() {
            Bucket[] _old = _buckets;
            int _oldSize = _old.Length;
            int _newSize = _oldSize * 2;
            if (_newSize <= 0) return;

            Bucket[] _grown = new Bucket[_newSize];
            int _filled = 0;
            for (int _i = 0; _i < _oldSize; _i++) {
                string _value = _old[_i].value;
                if (null == _value) continue;

                int _key = _old[_i].key;
                // Linear probing, so re-inserting into the doubled table keeps each key findable.
                for (int _slot = _key & (_newSize - 1);; _slot = (_slot + 1) % _newSize) {
                    if (null == _grown[_slot].value) {
                        _grown[_slot].value = _value;
                        _grown[_slot].key = _key;
                        _filled++;
                        break;
                    }
                }
            }

            _buckets = _grown;
            _count = _filled;
        }

        public string Find(int hashcode) {
            Bucket[] _table = _buckets;
            int _size = _table.Length;
            string _found = null;
            // Probing ends at the first slot that matches the key or is empty, and returns null
            // for a missing key.
            for (int _slot = hashcode & (_size - 1); ; _slot = (_slot + 1) % _size) {
                if (_table[_slot].key == hashcode) {
                    _found = _table[_slot].value;
                    break;
                }

                if (null == _table[_slot].value) break; // empty
            }
            return _found;
        }

        public void Insert(int hashcode, string value) {
            Bucket[] _table = _buckets;
            int _size = _table.Length;
            int _limit = _size >> 1;
            for (int _slot = hashcode & (_size - 1); ; _slot = (_slot + 1) % _size) {
                int _key = _table[_slot].key;
                bool _empty = null == _table[_slot].value;
                // An existing key has its value replaced without changing the count.
                if (_key == hashcode || _empty) {
                    _table[_slot].value = value;
                    if (_empty) {
                        _table[_slot].key = hashcode;
                        _count++;
                        // Keeps the table at most half full so probe chains stay short and always
                        // reach an empty slot.
                        if (_count > _limit) {
                            this.Grow();
                        }
                    }
                    break;
                }
            }
        }

        internal struct Bucket {
            public int key;
            public string value;
        }
    }
}
