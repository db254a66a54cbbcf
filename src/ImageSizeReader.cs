/*
 * Gets an image's pixel width and height from its file header without decoding the pixels. The
 * path overload opens the file and passes a BinaryReader to the reader overload. That overload
 * reads leading bytes until they match a signature key, then calls that key's decoder with the
 * stream just past the signature. When this raises an ArgumentException, the path overload loads
 * the file as a full Bitmap and returns its size instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace ImageEditor
{
    public static class ImageSizeReader
    {
        private const string ErrorMessage = "Could not recognise image format.";

        /// <summary>
        /// Each key is a leading byte signature mapped to the decoder for its layout. The table is
        /// only enumerated, never looked up by key, and no key is a prefix of another, so at most
        /// one can match.
        /// </summary>
        private static Dictionary<byte[], Func<BinaryReader, Size>> imageFormatDecoders = new Dictionary<byte[], Func<BinaryReader, Size>>
        {
            {
                new byte[]
                {
                    66,
                    77
                },
                DecodeBitmap
            },
            {
                new byte[]
                {
                    71,
                    73,
                    70,
                    56,
                    55,
                    97
                },
                DecodeGif
            },
            {
                new byte[]
                {
                    71,
                    73,
                    70,
                    56,
                    57,
                    97
                },
                DecodeGif
            },
            {
                new byte[]
                {
                    137,
                    80,
                    78,
                    71,
                    13,
                    10,
                    26,
                    10
                },
                DecodePng
            },
            {
                new byte[]
                {
                    255,
                    216
                },
                DecodeJfif
            }
        };

        public static Size ReadSize(string path)
        {
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
                {
                    try
                    {
                        return ReadSize(reader);
                    }
                    catch (ArgumentException ex)
                    {
                        var message = string.Format("{0} ({1})", ErrorMessage, path);
                        // The rewrapped exception is also an ArgumentException, so the outer catch
                        // takes it and falls back to Bitmap. Other failures, such as an
                        // EndOfStreamException from a file shorter than its header, are not
                        // caught.
                        throw new ArgumentException(message, StringDecoder.Decode("tŢɶͩ"), ex);
                    }
                }
            }
            catch (ArgumentException)
            {
                using (var bitmap = new System.Drawing.Bitmap(path))
                {
                    return bitmap.Size;
                }
            }
        }

        public static Size ReadSize(BinaryReader reader)
        {
            // The buffer is as long as the longest key, 8 bytes here, and every key is retested
            // after each byte read. Unread positions stay zero, so a key with no zero bytes
            // matches only once all of it is read. A 2-byte key therefore hands over at offset 2.
            var maxMagicBytesLength = imageFormatDecoders.Keys.OrderByDescending((byte[] key) => key.Length).First().Length;
            var magicBytes = new byte[maxMagicBytesLength];
            int i = 0;
            while (i < maxMagicBytesLength)
            {
                magicBytes[i] = reader.ReadByte();
                using (var enumerator = imageFormatDecoders.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var current = enumerator.Current;
                        var isMatch = StartsWith(magicBytes, current.Key);
                        if (isMatch)
                        {
                            return current.Value(reader);
                        }
                    }
                }
                i++;
            }
            throw new ArgumentException(ErrorMessage, "so");
        }

        /// <summary>
        /// Compares only the first thatBytes.Length positions, so thisBytes must be at least that
        /// long, which the maximum-length buffer guarantees.
        /// </summary>
        private static bool StartsWith(byte[] thisBytes, byte[] thatBytes)
        {
            int i = 0;
            while (i < thatBytes.Length)
            {
                if (thisBytes[i] != thatBytes[i])
                {
                    return false;
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Stores the bytes in reverse and lets BitConverter reassemble them, which gives
        /// big-endian order on a little-endian host: 0x01, 0x02 becomes 0x0102 = 258.
        /// </summary>
        private static short ReadBigEndianInt16(BinaryReader reader)
        {
            byte[] bytes = new byte[2];
            for (int i = 0; i < 2; i++)
            {
                bytes[1 - i] = reader.ReadByte();
            }
            return BitConverter.ToInt16(bytes, 0);
        }

        private static ushort ReadBigEndianUInt16(BinaryReader reader)
        {
            byte[] bytes = new byte[2];
            for (int i = 0; i < 2; i++)
            {
                bytes[1 - i] = reader.ReadByte();
            }
            return BitConverter.ToUInt16(bytes, 0);
        }

        private static int ReadBigEndianInt32(BinaryReader reader)
        {
            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                bytes[3 - i] = reader.ReadByte();
            }
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// The reader starts at offset 2, so skipping 16 bytes reaches offset 18, where width and
        /// height are read as little-endian 32-bit values.
        /// </summary>
        private static Size DecodeBitmap(BinaryReader reader)
        {
            reader.ReadBytes(16);
            int width = reader.ReadInt32();
            int height = reader.ReadInt32();
            return new Size(width, height);
        }

        /// <summary>
        /// Width and height are the little-endian 16-bit values right after the 6-byte signature,
        /// at offsets 6 and 8.
        /// </summary>
        private static Size DecodeGif(BinaryReader reader)
        {
            int width = reader.ReadInt16();
            int height = reader.ReadInt16();
            return new Size(width, height);
        }

        /// <summary>
        /// Skips 8 bytes past the 8-byte signature to offset 16, then reads width and height as
        /// big-endian 32-bit values.
        /// </summary>
        private static Size DecodePng(BinaryReader reader)
        {
            reader.ReadBytes(8);
            int width = ReadBigEndianInt32(reader);
            int height = ReadBigEndianInt32(reader);
            return new Size(width, height);
        }

        /// <summary>
        /// Walks segments that each start with byte 255, then a marker byte and a big-endian length
        /// that counts its own two bytes. Marker 192 ends the walk: one byte is skipped, then
        /// height is read before width. A byte other than 255 where a segment should start raises
        /// the exception below.
        /// </summary>
        private static Size DecodeJfif(BinaryReader reader)
        {
            while (reader.ReadByte() == byte.MaxValue)
            {
                byte marker = reader.ReadByte();
                short segmentLength = ReadBigEndianInt16(reader);
                if (marker == 192)
                {
                    reader.ReadByte();
                    int height = ReadBigEndianInt16(reader);
                    int width = ReadBigEndianInt16(reader);
                    return new Size(width, height);
                }
                if (segmentLength >= 0)
                {
                    reader.ReadBytes(segmentLength - 2);
                    continue;
                }
                // A length of 32768 or more reads as a negative short, and the cast restores it:
                // 0x8002 reads as -32766, casts to 32770, and 32768 bytes are skipped.
                reader.ReadBytes((ushort)segmentLength - 2);
            }
            throw new ArgumentException(ErrorMessage);
        }
    }
}
