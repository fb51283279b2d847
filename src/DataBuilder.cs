/*
 * Converts a fixed set of seven data classes to and from the protocol buffer wire format, as a
 * protobuf-net TypeModel. Each type's position in knownTypes is its integer key. GetKeyImpl maps a
 * type to that key, and Serialize and Deserialize switch on the key to reach the matching static
 * Write or Read overload. Write overloads emit only non-default fields and nest child messages as
 * length-prefixed sub-items. Read overloads loop over field headers, create their target lazily,
 * append repeated values to any arrays already present, and skip unknown fields. Root is the top
 * of the tree: it holds GameData, PackageData and SkinData, PackageData holds LevelData, and
 * LevelData holds TileEffectInfo and StarPosInfo.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ProtoBuf.Meta {
    using Data;
    using global::System;
    using global::System.Collections;

    /// <summary>
    /// The model keeps no per-call state of its own. Every Write and Read overload is static and
    /// works only through the ProtoWriter or ProtoReader passed in, so one DataBuilder can be
    /// shared across calls.
    /// </summary>
    public sealed class DataBuilder : TypeModel {
        /// <summary>
        /// Nothing needs setting up here, because the type table below is static and readonly.
        /// </summary>
        public DataBuilder()
        {
        }
        /// <summary>
        /// A type's index in this array is the key that GetKeyImpl returns and that both switches
        /// in Serialize and Deserialize expect: GameData is 0, LevelData 1, PackageData 2, Root 3,
        /// SkinData 4, StarPosInfo 5 and TileEffectInfo 6. Reordering or inserting entries shifts
        /// the keys, so every case in both switches must change to match.
        /// </summary>
        private static readonly Type[] knownTypes = new Type[] {
                typeof(GameData),
                typeof(LevelData),
                typeof(PackageData),
                typeof(Root),
                typeof(SkinData),
                typeof(StarPosInfo),
                typeof(TileEffectInfo)};
        /// <summary>
        /// Writes a GameData body, which has the single string field 100. The caller supplies any
        /// enclosing length prefix, either Root's sub-item or the outer serializer.
        /// </summary>
        private static void Write(GameData instance, ProtoWriter dest)
        {
            // Only the exact class is accepted. A subclass instance goes to
            // ThrowUnexpectedSubtype, because any fields it adds would otherwise be dropped
            // without notice.
            if (instance.GetType() != typeof(GameData))
            ThrowUnexpectedSubtype(typeof(GameData), instance.GetType());
            string schema_key = instance.key;
            // A null key writes nothing, so reading the data back leaves key at whatever the
            // target object already holds. An empty string is not null, so it is written as a
            // header with a zero length and is read back as an empty string.
            if (schema_key != null)
            {
                // Field 100 uses the length-delimited wire type. Its header is the varint of (100
                // << 3) | 2 = 802, which takes two bytes.
                ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
                ProtoWriter.WriteString(schema_key, dest);
            }
        }
        /// <summary>
        /// instance is null when a fresh object is wanted, or an existing GameData when data should
        /// be merged into it. The method returns the filled object, either the one passed in or a
        /// new one.
        /// </summary>
        private static GameData Read(GameData instance, ProtoReader source)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the input or at the end of the current
            // sub-item's length, so the loop stops at the boundary that StartSubItem set up in the
            // caller.
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 100:
                        {
                            // The object is created only when the first field arrives, and it is
                            // registered with the reader through NoteObject right after it is
                            // built. This same pattern repeats in every case of every Read
                            // overload.
                            if (instance == null) {
                                instance = new GameData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string value = source.ReadString();
                            // The null check leaves an existing key in place when ReadString
                            // yields no value.
                            if (value != null) {
                                instance.key = value;
                            }
                            continue;
                        }
                    // An unknown field number still forces the object into existence before the
                    // field is discarded, so the return value is never null.
                    default:
                        if (instance == null) {
                            instance = new GameData();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // SkipField moves past the field's payload whatever its wire type, so data
                        // carrying field numbers this code does not know still reads without
                        // error.
                        source.SkipField();
                        // This break leaves only the switch. The while loop then reads the next
                        // header, which has the same effect as the continue statements in the
                        // other cases.
                        break;
                }
            }
            // An input with no fields at all, such as a zero-length sub-item, still yields a new
            // GameData rather than null. This is why the nested-list readers never add null
            // elements.
            if (instance == null) {
                instance = new GameData();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes LevelData in field order 1 to 6 and then 100. The scalar ints use varint
        /// encoding, the int arrays are written one element per header, and the two object arrays
        /// become length-prefixed sub-items.
        /// </summary>
        private static void Write(LevelData instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(LevelData))
            ThrowUnexpectedSubtype(typeof(LevelData), instance.GetType());
            int schema_designMove = instance.designMove;
            // Zero is treated as the default and is not written. On reading, an absent field 1
            // leaves designMove as it was, which is 0 on a freshly created LevelData. Under
            // standard protobuf int32 varint encoding, a negative value takes ten bytes.
            if (schema_designMove != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(schema_designMove, dest);
            }
            int[] schema_tileType = instance.tileType;
            // The ints are written unpacked, so each element gets its own header. For example, {3,
            // 5} becomes header(2), 3, header(2), 5. An empty array writes nothing, just like
            // null, and on a fresh object it reads back as null rather than as an empty array.
            if (schema_tileType != null)
            {
                for (int i = 0; i < schema_tileType.Length; i++)
                    {
                        int element = schema_tileType[i];
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                        ProtoWriter.WriteInt32(element, dest);
                    }
            }
            TileEffectInfo[] schema_tileEffectInfo = instance.tileEffectInfo;
            if (schema_tileEffectInfo != null)
            {
                for (int i = 0; i < schema_tileEffectInfo.Length; i++)
                    {
                        TileEffectInfo element = schema_tileEffectInfo[i];
                        // Null entries are skipped, so an array such as [a, null, b] reads back as
                        // [a, b]. The indices of the later elements shift down by one.
                        if (element == null) continue;
                        ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                        // StartSubItem returns a token that must be handed back to EndSubItem
                        // after the child's body is written. The child's length prefix is
                        // completed at that point. Tokens from nested calls are closed innermost
                        // first.
                        SubItemToken token = ProtoWriter.StartSubItem(element, dest);
                        // This calls the TileEffectInfo overload, chosen by the static type of
                        // element.
                        Write(element, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
            }
            int schema_cubeType = instance.cubeType;
            // cubeType follows the same rule as designMove: a zero value is omitted from the
            // output.
            if (schema_cubeType != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(schema_cubeType, dest);
            }
            int[] schema_hint = instance.hint;
            // hint is written unpacked in the same way as tileType, but under field 5.
            if (schema_hint != null)
            {
                for (int i = 0; i < schema_hint.Length; i++)
                    {
                        int element = schema_hint[i];
                        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                        ProtoWriter.WriteInt32(element, dest);
                    }
            }
            StarPosInfo[] schema_starPosInfo = instance.starPosInfo;
            // starPosInfo is handled like tileEffectInfo: each non-null element is written as its
            // own field-6 sub-item through the StarPosInfo overload.
            if (schema_starPosInfo != null)
            {
                for (int i = 0; i < schema_starPosInfo.Length; i++)
                    {
                        StarPosInfo element = schema_starPosInfo[i];
                        if (element == null) continue;
                        ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                        SubItemToken token = ProtoWriter.StartSubItem(element, dest);
                        Write(element, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
            }
            string schema_key = instance.key;
            // key is written last, as field 100, after all the level fields.
            if (schema_key != null)
            {
                ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
                ProtoWriter.WriteString(schema_key, dest);
            }
        }
        /// <summary>
        /// Reads a LevelData, creating it on the first field unless one was passed in. Repeated
        /// fields are appended to the arrays already on the object, so reading into an existing
        /// LevelData extends its arrays rather than replacing them.
        /// </summary>
        private static LevelData Read(LevelData instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        {
                            if (instance == null) {
                                instance = new LevelData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // The last occurrence of field 1 wins when it appears more than once.
                            // Each read simply overwrites the previous value.
                            int value = source.ReadInt32();
                            instance.designMove = value;
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null) {
                                instance = new LevelData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // oldVal holds whatever tileType already contains, from an earlier run
                            // of field 2 in this same message or from an object passed in to
                            // merge. The new values are appended after it.
                            int[] oldVal = instance.tileType, newVal;
                            var list = new System.Collections.Generic.List<int>();
                            // Two encodings are accepted. Unpacked values use the varint wire
                            // type, one header per value, and that is the form the Write overload
                            // emits. Packed values use the length-delimited wire type: a single
                            // header followed by a byte block of consecutive varints.
                            if (source.WireType != ProtoBuf.WireType.String)
                            {
                                // The header for the first value has already been read by the
                                // outer loop, so the body runs before the test. TryReadFieldHeader
                                // consumes the next header only when it carries this same field
                                // number. The whole consecutive run is therefore collected in one
                                // array allocation, and any other header is left for the outer
                                // loop.
                                do {
                                    list.Add(source.ReadInt32());
                                } while (source.TryReadFieldHeader(fieldNumber));
                            }
                            else
                            {
                                // The packed block is bounded like a sub-item. HasSubValue stays
                                // true while bytes remain before that bound, and EndSubItem checks
                                // that the bound was reached.
                                var token = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                {
                                    list.Add(source.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token, source);
                            }
                            // The new array is sized to hold the old and new values together. For
                            // example, with two existing values and three new ones read, newVal
                            // has length 5: the old values go to indexes 0 and 1 and the new ones
                            // to indexes 2 to 4.
                            int oldLen = oldVal == null ? 0 : oldVal.Length;
                            newVal = new int[oldLen + list.Count];
                            if (oldLen != 0) oldVal.CopyTo(newVal, 0);
                            list.CopyTo(newVal, oldLen);
                            if (newVal != null)
                            {
                                instance.tileType = newVal;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null) {
                                instance = new LevelData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // Each field-3 occurrence becomes a new element. Elements already in
                            // the array are never merged into; the new elements are appended after
                            // them.
                            TileEffectInfo[] oldVal = instance.tileEffectInfo, newVal;
                            var list = new System.Collections.Generic.List<TileEffectInfo>();
                            // Every element is its own length-prefixed sub-item, so no packed form
                            // is checked here. Like the int case, the loop keeps going while the
                            // following header is also field 3.
                            do {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                // Passing null makes the child reader create a fresh
                                // TileEffectInfo. It returns an object even for an empty sub-item,
                                // so list never holds null.
                                TileEffectInfo item = Read((TileEffectInfo)null, source);
                                ProtoReader.EndSubItem(token, source);
                                list.Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                            int oldLen = oldVal == null ? 0 : oldVal.Length;
                            newVal = new TileEffectInfo[oldLen + list.Count];
                            if (oldLen != 0) oldVal.CopyTo(newVal, 0);
                            list.CopyTo(newVal, oldLen);
                            if (newVal != null)
                            {
                                instance.tileEffectInfo = newVal;
                            }
                            continue;
                        }
                    case 4:
                        {
                            // cubeType is read the same way as designMove. If the field appears
                            // more than once, the last value read is kept.
                            if (instance == null) {
                                instance = new LevelData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int value = source.ReadInt32();
                            instance.cubeType = value;
                            continue;
                        }
                    case 5:
                        {
                            if (instance == null) {
                                instance = new LevelData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // hint is read in the same way as tileType: it accepts both packed and
                            // unpacked input and appends the values to any existing array.
                            int[] oldVal = instance.hint, newVal;
                            var list = new System.Collections.Generic.List<int>();
                            if (source.WireType != ProtoBuf.WireType.String)
                            {
                                do {
                                    list.Add(source.ReadInt32());
                                } while (source.TryReadFieldHeader(fieldNumber));
                            }
                            else
                            {
                                var token = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                {
                                    list.Add(source.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token, source);
                            }
                            int oldLen = oldVal == null ? 0 : oldVal.Length;
                            newVal = new int[oldLen + list.Count];
                            if (oldLen != 0) oldVal.CopyTo(newVal, 0);
                            list.CopyTo(newVal, oldLen);
                            if (newVal != null)
                            {
                                instance.hint = newVal;
                            }
                            continue;
                        }
                    case 6:
                        {
                            if (instance == null) {
                                instance = new LevelData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // starPosInfo is read like tileEffectInfo: each field-6 occurrence
                            // adds a fresh StarPosInfo after any existing elements.
                            StarPosInfo[] oldVal = instance.starPosInfo, newVal;
                            var list = new System.Collections.Generic.List<StarPosInfo>();
                            do {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                StarPosInfo item = Read((StarPosInfo)null, source);
                                ProtoReader.EndSubItem(token, source);
                                list.Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                            int oldLen = oldVal == null ? 0 : oldVal.Length;
                            newVal = new StarPosInfo[oldLen + list.Count];
                            if (oldLen != 0) oldVal.CopyTo(newVal, 0);
                            list.CopyTo(newVal, oldLen);
                            if (newVal != null)
                            {
                                instance.starPosInfo = newVal;
                            }
                            continue;
                        }
                    case 100:
                        {
                            if (instance == null) {
                                instance = new LevelData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // As in GameData, a read of field 100 replaces key only when a value
                            // is returned.
                            string value = source.ReadString();
                            if (value != null) {
                                instance.key = value;
                            }
                            continue;
                        }
                    default:
                        if (instance == null) {
                            instance = new LevelData();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Unknown fields in a level are skipped. This includes fields that other
                        // types use, such as field 20.
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) {
                instance = new LevelData();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes PackageData as display (1), needStarCount (2), levels (20) and key (100). The
        /// header for field 20 is the varint of (20 &lt;&lt; 3) | 2 = 162, which takes two bytes,
        /// because field numbers above 15 no longer fit in a single header byte.
        /// </summary>
        private static void Write(PackageData instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(PackageData))
            ThrowUnexpectedSubtype(typeof(PackageData), instance.GetType());
            string schema_display = instance.display;
            if (schema_display != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(schema_display, dest);
            }
            int schema_needStarCount = instance.needStarCount;
            // A needStarCount of zero is omitted from the output, so absent and zero mean the same
            // thing when the data is read back.
            if (schema_needStarCount != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(schema_needStarCount, dest);
            }
            LevelData[] schema_levels = instance.levels;
            if (schema_levels != null)
            {
                for (int i = 0; i < schema_levels.Length; i++)
                    {
                        LevelData element = schema_levels[i];
                        // As with the other object arrays, null levels are dropped, and later
                        // levels shift down to fill the gap when the data is read back.
                        if (element == null) continue;
                        ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
                        SubItemToken token = ProtoWriter.StartSubItem(element, dest);
                        // This recurses into the LevelData overload, which writes that level's own
                        // nested sub-items inside this one.
                        Write(element, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
            }
            string schema_key = instance.key;
            if (schema_key != null)
            {
                ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
                ProtoWriter.WriteString(schema_key, dest);
            }
        }
        /// <summary>
        /// Reads a PackageData. The display and key strings are set only when a value is read,
        /// needStarCount takes the last value seen, and levels accumulates every field-20 sub-item
        /// in the order they appear.
        /// </summary>
        private static PackageData Read(PackageData instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        {
                            if (instance == null) {
                                instance = new PackageData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string value = source.ReadString();
                            if (value != null) {
                                instance.display = value;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null) {
                                instance = new PackageData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int value = source.ReadInt32();
                            instance.needStarCount = value;
                            continue;
                        }
                    // Field 20 has no packed form because each level is a sub-item. The element
                    // readers below always start from null, so existing levels are kept and the
                    // new ones are appended after them.
                    case 20:
                        {
                            if (instance == null) {
                                instance = new PackageData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            LevelData[] oldVal = instance.levels, newVal;
                            var list = new System.Collections.Generic.List<LevelData>();
                            do {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                LevelData item = Read((LevelData)null, source);
                                ProtoReader.EndSubItem(token, source);
                                list.Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                            int oldLen = oldVal == null ? 0 : oldVal.Length;
                            newVal = new LevelData[oldLen + list.Count];
                            if (oldLen != 0) oldVal.CopyTo(newVal, 0);
                            list.CopyTo(newVal, oldLen);
                            if (newVal != null)
                            {
                                instance.levels = newVal;
                            }
                            continue;
                        }
                    case 100:
                        {
                            if (instance == null) {
                                instance = new PackageData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string value = source.ReadString();
                            if (value != null) {
                                instance.key = value;
                            }
                            continue;
                        }
                    default:
                        if (instance == null) {
                            instance = new PackageData();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) {
                instance = new PackageData();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes Root, which has no key field of its own. It writes gameData as a single sub-item
        /// under field 1, then three object arrays: packages (2), skins (3) and starPackages (4).
        /// </summary>
        private static void Write(Root instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(Root))
            ThrowUnexpectedSubtype(typeof(Root), instance.GetType());
            GameData schema_gameData = instance.gameData;
            // A null gameData writes nothing, so a Root read back from that data keeps whatever
            // gameData its target already held.
            if (schema_gameData != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(schema_gameData, dest);
                Write(schema_gameData, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            PackageData[] schema_packages = instance.packages;
            if (schema_packages != null)
            {
                for (int i = 0; i < schema_packages.Length; i++)
                    {
                        PackageData element = schema_packages[i];
                        if (element == null) continue;
                        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                        SubItemToken token = ProtoWriter.StartSubItem(element, dest);
                        Write(element, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
            }
            SkinData[] schema_skins = instance.skins;
            if (schema_skins != null)
            {
                for (int i = 0; i < schema_skins.Length; i++)
                    {
                        SkinData element = schema_skins[i];
                        if (element == null) continue;
                        ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                        SubItemToken token = ProtoWriter.StartSubItem(element, dest);
                        Write(element, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
            }
            // starPackages uses the same PackageData writer as packages, but a separate field
            // number, so the two lists stay apart on the wire.
            PackageData[] schema_starPackages = instance.starPackages;
            if (schema_starPackages != null)
            {
                for (int i = 0; i < schema_starPackages.Length; i++)
                    {
                        PackageData element = schema_starPackages[i];
                        if (element == null) continue;
                        ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                        SubItemToken token = ProtoWriter.StartSubItem(element, dest);
                        Write(element, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
            }
        }
        /// <summary>
        /// Reads Root, the top of the tree. The nested Read calls each stop at the end of their own
        /// sub-item, because ReadFieldHeader returns 0 there, and control then resumes in this
        /// loop.
        /// </summary>
        private static Root Read(Root instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        {
                            if (instance == null) {
                                instance = new Root();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // Unlike the arrays, field 1 is merged into the GameData already
                            // present. If field 1 appears twice, the second sub-item is read into
                            // the same object, so a key in the later one overwrites the earlier
                            // key.
                            GameData oldVal = instance.gameData, newVal;
                            // The sub-item must be opened before the child Read and closed after
                            // it. Otherwise the child loop would run past its own bytes and
                            // consume Root's remaining fields.
                            var token = ProtoReader.StartSubItem(source);
                            newVal = Read(oldVal, source);
                            ProtoReader.EndSubItem(token, source);
                            // Read always returns an object, so gameData is set whenever field 1
                            // is present.
                            if (newVal != null) {
                                instance.gameData = newVal;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null) {
                                instance = new Root();
                                ProtoReader.NoteObject(instance, source);
                            }
                            PackageData[] oldVal = instance.packages, newVal;
                            var list = new System.Collections.Generic.List<PackageData>();
                            // Each field-2 sub-item becomes a new PackageData, and the new ones
                            // are appended after any packages already on the instance.
                            do {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                PackageData item = Read((PackageData)null, source);
                                ProtoReader.EndSubItem(token, source);
                                list.Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                            int oldLen = oldVal == null ? 0 : oldVal.Length;
                            newVal = new PackageData[oldLen + list.Count];
                            if (oldLen != 0) oldVal.CopyTo(newVal, 0);
                            list.CopyTo(newVal, oldLen);
                            if (newVal != null)
                            {
                                instance.packages = newVal;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null) {
                                instance = new Root();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // Skins accumulate in the same way, with field 3 handled by the
                            // SkinData reader.
                            SkinData[] oldVal = instance.skins, newVal;
                            var list = new System.Collections.Generic.List<SkinData>();
                            do {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                SkinData item = Read((SkinData)null, source);
                                ProtoReader.EndSubItem(token, source);
                                list.Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                            int oldLen = oldVal == null ? 0 : oldVal.Length;
                            newVal = new SkinData[oldLen + list.Count];
                            if (oldLen != 0) oldVal.CopyTo(newVal, 0);
                            list.CopyTo(newVal, oldLen);
                            if (newVal != null)
                            {
                                instance.skins = newVal;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if (instance == null) {
                                instance = new Root();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // starPackages is filled by the same PackageData reader as packages,
                            // but it is keyed on field 4 and stored in its own array.
                            PackageData[] oldVal = instance.starPackages, newVal;
                            var list = new System.Collections.Generic.List<PackageData>();
                            do {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                PackageData item = Read((PackageData)null, source);
                                ProtoReader.EndSubItem(token, source);
                                list.Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                            int oldLen = oldVal == null ? 0 : oldVal.Length;
                            newVal = new PackageData[oldLen + list.Count];
                            if (oldLen != 0) oldVal.CopyTo(newVal, 0);
                            list.CopyTo(newVal, oldLen);
                            if (newVal != null)
                            {
                                instance.starPackages = newVal;
                            }
                            continue;
                        }
                    default:
                        if (instance == null) {
                            instance = new Root();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) {
                instance = new Root();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes SkinData as name (1), isQuest (2) and key (100).
        /// </summary>
        private static void Write(SkinData instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(SkinData))
            ThrowUnexpectedSubtype(typeof(SkinData), instance.GetType());
            string schema_name = instance.name;
            if (schema_name != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(schema_name, dest);
            }
            bool schema_isQuest = instance.isQuest;
            // Only true is written, as a varint 1. False is the default and is left out, so
            // reading into an object whose isQuest is already true leaves it true.
            if (schema_isQuest)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(schema_isQuest, dest);
            }
            string schema_key = instance.key;
            if (schema_key != null)
            {
                ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
                ProtoWriter.WriteString(schema_key, dest);
            }
        }
        /// <summary>
        /// Reads SkinData. Each field replaces the previous value, and unknown fields are skipped.
        /// </summary>
        private static SkinData Read(SkinData instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        {
                            if (instance == null) {
                                instance = new SkinData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string value = source.ReadString();
                            if (value != null) {
                                instance.name = value;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null) {
                                instance = new SkinData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // ReadBoolean reads the varint for field 2. The value assigned is the
                            // last one seen in the input.
                            bool value = source.ReadBoolean();
                            instance.isQuest = value;
                            continue;
                        }
                    case 100:
                        {
                            if (instance == null) {
                                instance = new SkinData();
                                ProtoReader.NoteObject(instance, source);
                            }
                            string value = source.ReadString();
                            if (value != null) {
                                instance.key = value;
                            }
                            continue;
                        }
                    default:
                        if (instance == null) {
                            instance = new SkinData();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) {
                instance = new SkinData();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes StarPosInfo as the single repeated int field 1, targetPoint, one header per
        /// value. An empty or null array produces a zero-length body.
        /// </summary>
        private static void Write(StarPosInfo instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(StarPosInfo))
            ThrowUnexpectedSubtype(typeof(StarPosInfo), instance.GetType());
            int[] schema_targetPoint = instance.targetPoint;
            if (schema_targetPoint != null)
            {
                for (int i = 0; i < schema_targetPoint.Length; i++)
                    {
                        int element = schema_targetPoint[i];
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                        ProtoWriter.WriteInt32(element, dest);
                    }
            }
        }
        /// <summary>
        /// Reads StarPosInfo and appends the targetPoint values, packed or unpacked, to any array
        /// already present. A zero-length sub-item still yields an object, whose targetPoint
        /// remains null.
        /// </summary>
        private static StarPosInfo Read(StarPosInfo instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        {
                            if (instance == null) {
                                instance = new StarPosInfo();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int[] oldVal = instance.targetPoint, newVal;
                            var list = new System.Collections.Generic.List<int>();
                            // The wire type of the header just read decides the branch. A
                            // length-delimited header means one packed block, and any other wire
                            // type is taken as a single varint value.
                            if (source.WireType != ProtoBuf.WireType.String)
                            {
                                do {
                                    list.Add(source.ReadInt32());
                                } while (source.TryReadFieldHeader(fieldNumber));
                            }
                            else
                            {
                                var token = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                {
                                    list.Add(source.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token, source);
                            }
                            // For example, reading into a fresh object gives oldLen 0, so newVal
                            // is just the values read, in their order in the input.
                            int oldLen = oldVal == null ? 0 : oldVal.Length;
                            newVal = new int[oldLen + list.Count];
                            if (oldLen != 0) oldVal.CopyTo(newVal, 0);
                            list.CopyTo(newVal, oldLen);
                            if (newVal != null)
                            {
                                instance.targetPoint = newVal;
                            }
                            continue;
                        }
                    default:
                        if (instance == null) {
                            instance = new StarPosInfo();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) {
                instance = new StarPosInfo();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes TileEffectInfo as two unpacked repeated int fields: targetPoint (1) followed by
        /// effectPoint (2).
        /// </summary>
        private static void Write(TileEffectInfo instance, ProtoWriter dest)
        {
            if (instance.GetType() != typeof(TileEffectInfo))
            ThrowUnexpectedSubtype(typeof(TileEffectInfo), instance.GetType());
            int[] schema_targetPoint = instance.targetPoint;
            if (schema_targetPoint != null)
            {
                for (int i = 0; i < schema_targetPoint.Length; i++)
                    {
                        int element = schema_targetPoint[i];
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                        ProtoWriter.WriteInt32(element, dest);
                    }
            }
            int[] schema_effectPoint = instance.effectPoint;
            if (schema_effectPoint != null)
            {
                for (int i = 0; i < schema_effectPoint.Length; i++)
                    {
                        int element = schema_effectPoint[i];
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                        ProtoWriter.WriteInt32(element, dest);
                    }
            }
        }
        /// <summary>
        /// Reads TileEffectInfo. Both int arrays use the same rules as StarPosInfo.targetPoint:
        /// packed or unpacked input is accepted, and values are appended after any existing ones.
        /// </summary>
        private static TileEffectInfo Read(TileEffectInfo instance, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        {
                            if (instance == null) {
                                instance = new TileEffectInfo();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int[] oldVal = instance.targetPoint, newVal;
                            var list = new System.Collections.Generic.List<int>();
                            if (source.WireType != ProtoBuf.WireType.String)
                            {
                                do {
                                    list.Add(source.ReadInt32());
                                } while (source.TryReadFieldHeader(fieldNumber));
                            }
                            else
                            {
                                var token = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                {
                                    list.Add(source.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token, source);
                            }
                            // Runs of field 1 that are split up by other fields each go through
                            // this case again. They extend targetPoint a second time rather than
                            // replacing it.
                            int oldLen = oldVal == null ? 0 : oldVal.Length;
                            newVal = new int[oldLen + list.Count];
                            if (oldLen != 0) oldVal.CopyTo(newVal, 0);
                            list.CopyTo(newVal, oldLen);
                            if (newVal != null)
                            {
                                instance.targetPoint = newVal;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null) {
                                instance = new TileEffectInfo();
                                ProtoReader.NoteObject(instance, source);
                            }
                            int[] oldVal = instance.effectPoint, newVal;
                            var list = new System.Collections.Generic.List<int>();
                            // This is the same packed-versus-unpacked branch as field 1, applied
                            // to effectPoint.
                            if (source.WireType != ProtoBuf.WireType.String)
                            {
                                do {
                                    list.Add(source.ReadInt32());
                                } while (source.TryReadFieldHeader(fieldNumber));
                            }
                            else
                            {
                                var token = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                {
                                    list.Add(source.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token, source);
                            }
                            // As with targetPoint, the existing effectPoint values come first and
                            // the newly read ones follow.
                            int oldLen = oldVal == null ? 0 : oldVal.Length;
                            newVal = new int[oldLen + list.Count];
                            if (oldLen != 0) oldVal.CopyTo(newVal, 0);
                            list.CopyTo(newVal, oldLen);
                            if (newVal != null)
                            {
                                instance.effectPoint = newVal;
                            }
                            continue;
                        }
                    default:
                        if (instance == null) {
                            instance = new TileEffectInfo();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        // The break exits the switch so the loop can read the next field header.
                        break;
                }
            }
            if (instance == null) {
                instance = new TileEffectInfo();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// The key is the type's index in knownTypes, for example 3 for typeof(Root). Array.IndexOf
        /// compares Type objects for equality, so a subclass of a listed type, or any type not
        /// listed, gets -1.
        /// </summary>
        protected override int GetKeyImpl(System.Type type) { return Array.IndexOf(knownTypes, type); }

        /// <summary>
        /// Dispatches on the key from GetKeyImpl. The cast matches the key's position in
        /// knownTypes, so a value of another type passed with a given key fails the cast with an
        /// InvalidCastException.
        /// </summary>
        protected override void Serialize(int key, object value, ProtoWriter dest)
        {
            switch (key)
            {
                case 0: Write((GameData)value, dest); return;
                case 1: Write((LevelData)value, dest); return;
                case 2: Write((PackageData)value, dest); return;
                case 3: Write((Root)value, dest); return;
                case 4: Write((SkinData)value, dest); return;
                case 5: Write((StarPosInfo)value, dest); return;
                case 6: Write((TileEffectInfo)value, dest); return;
                // A key outside 0 to 6 writes nothing and reports no error.
                default:
                return;
            }
        }

        /// <summary>
        /// value is either null, in which case the chosen Read creates a fresh object, or an
        /// existing object of the keyed type to merge the input into. A non-null value of another
        /// type fails the cast.
        /// </summary>
        protected override object Deserialize(int key, object value, ProtoReader source)
        {
            switch (key)
            {
                // Every listed Read returns a non-null object, even for empty input, so only the
                // default branch below can yield null.
                case 0: return Read((GameData)value, source);
                case 1: return Read((LevelData)value, source);
                case 2: return Read((PackageData)value, source);
                case 3: return Read((Root)value, source);
                case 4: return Read((SkinData)value, source);
                case 5: return Read((StarPosInfo)value, source);
                case 6: return Read((TileEffectInfo)value, source);
                default:
                // A key outside 0 to 6 reads nothing and returns null, leaving the reader at its
                // current position.
                return null;
            }
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
