/*
 * Gives the base WMI scanner its namespace, query and operation, and formats the returned
 * properties. The query reads Win32_Volume, filtered by the drive list in the options. GetDetails
 * turns each volume's DriveLetter and FreeSpace into one line, using DecodeValue to convert bytes
 * to megabytes.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.WMI {
    public class DriveFreeSpaceScanner : AbstractWmiScanner {

        private readonly DriveFreeSpaceOptions options;

        public DriveFreeSpaceScanner(string address, Account account, DriveFreeSpaceOptions options, ScanCompletedCallback callback, object userObject)
            : base(address, account, options, callback, userObject) {
            this.options = options;
        }

        protected override string Namespace {
            get {
                return "root\\cimv2";
            }
        }

        protected override string Query {
            get {
                HashSet<char> letters = new HashSet<char>();
                // Any letter a–z counts as a drive, case-insensitively, and every other character
                // is ignored; for example, "C: d:, c" yields {c, d}.
                string selection = options.Drives.ToLowerInvariant();
                for (int i = 0; i < selection.Length; ++i) {
                    char c = selection[i];
                    if (c >= 'a' && c <= 'z') {
                        letters.Add(c);
                    }
                }
                // With no letters the only filters are fixed volumes (DriveType=3) that have a
                // drive letter.
                if (letters.Count == 0) {
                    return "SELECT DriveLetter, FreeSpace FROM " +
                        "Win32_Volume WHERE DriveType=3 and DriveLetter IS NOT NULL";
                } else {
                    List<char> drives = new List<char>(letters);
                    // Sorting keeps the query text stable: {d, c} gives "...WHERE DriveLetter='c:'
                    // or DriveLetter='d:'". This branch has no DriveType filter.
                    drives.Sort();
                    StringBuilder sb = new StringBuilder();
                    foreach (char c in drives) {
                        if (sb.Length == 0) {
                            sb.Append("SELECT DriveLetter, FreeSpace FROM Win32_Volume WHERE ");
                        } else {
                            sb.Append(" or ");
                        }
                        sb.Append("DriveLetter='");
                        sb.Append(c);
                        sb.Append(":'");
                    }
                    return sb.ToString();
                }
            }
        }

        protected override WmiOperation Operation {
            get {
                return WmiOperation.EnumerateInstances;
            }
        }

        /// <summary>
        /// Each DriveLetter starts a new line and each decodable FreeSpace adds its megabyte value,
        /// for example "C: 1234 Mb\nD: 56 Mb". The layout depends on DriveLetter coming before
        /// FreeSpace in props.
        /// </summary>
        protected override string GetDetails(List<PropertyData> props) {
            StringBuilder sb = new StringBuilder();
            foreach (PropertyData prop in props) {
                if (prop.Name == "DriveLetter") {
                    if (sb.Length > 0) {
                        sb.Append('\n');
                    }
                    sb.Append(prop.Value.ToString());
                    sb.Append(' ');
                } else {
                    long v;
                    if (DecodeValue(prop, out v)) {
                        sb.Append(v);
                        sb.Append(" Mb");
                    }
                }
            }
            return sb.ToString();
        }

        protected override bool DecodeValue(PropertyData prop, out long value) {
            if (prop.Name == "FreeSpace" && base.DecodeValue(prop, out value)) {
                // Bytes are rounded to megabytes, so 5,242,880 bytes gives 5. Properties other
                // than FreeSpace give no value.
                value = (long)Math.Round(value / 1024.0 / 1024);
                return true;
            } else {
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Checking whether a value makes the result inactive is switched off, and both bounds
        /// below are zero.
        /// </summary>
        protected override bool IsInactiveByValue {
            get {
                return false;
            }
        }

        protected override long InactiveMinValue {
            get {
                return 0;
            }
        }

        protected override long InactiveMaxValue {
            get {
                return 0;
            }
        }

    }
}
