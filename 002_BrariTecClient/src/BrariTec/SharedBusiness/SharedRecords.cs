/*
 * Binary record layouts for reading BGL scenery files: a file header, section entries, subsection
 * entries in 16- and 20-byte forms, and airport records. Explicit FieldOffset values fix each
 * field at a byte position, so a block of bytes can be marshaled straight into the struct.
 * Changing any offset or field type changes how every later byte is interpreted.
 */
using BrariTec.Api;
using System;
using System.Runtime.InteropServices;

namespace BrariTec.SharedBusiness {
  /// <summary>
  /// Fields are packed with no padding: Size starts at byte 2, directly after the 2-byte Id, and
  /// the record spans 56 bytes through Unknown3.
  /// </summary>
  [StructLayout(LayoutKind.Explicit)]
  public struct BGLDataAirport {
    [FieldOffset(0)]
    public short Id;
    [FieldOffset(2)]
    public int Size;
    [FieldOffset(6)]
    public byte NumberOfRunways;
    [FieldOffset(7)]
    public byte NumberOfCom;
    [FieldOffset(8)]
    public byte NumberOfStart;
    [FieldOffset(9)]
    public byte NumberOfApproach;
    [FieldOffset(10)]
    public byte NumberOfAppron;
    [FieldOffset(11)]
    public byte NumberOfHelipad;
    [FieldOffset(12)]
    public int Longitude;
    [FieldOffset(16)]
    public int Latitude;
    [FieldOffset(20)]
    public int AltitudeInMeters;
    [FieldOffset(24)]
    public int TowerLongitude;
    [FieldOffset(28)]
    public int TowerLatitude;
    [FieldOffset(32)]
    public int TowerAltitudeInMeters;
    [FieldOffset(36)]
    public float MagVar;
    [FieldOffset(40)]
    public int ICAOIdent;
    [FieldOffset(44)]
    public int RegionIdent;
    [FieldOffset(48)]
    public int FuelAvailability;
    [FieldOffset(52)]
    public byte Unknown;
    [FieldOffset(53)]
    public byte Unknown2;
    [FieldOffset(54)]
    public Int16 Unknown3;
  }

  /// <summary>
  /// Six ints fill bytes 0 to 23. QMIDs is marshaled as 8 inline ints starting at byte 24, so the
  /// header spans 56 bytes and the array holds exactly 8 elements when marshaled.
  /// </summary>
  [StructLayout(LayoutKind.Explicit)]
  public struct BGLHeader {
    [FieldOffset(0)]
    public int MagicNumber;
    [FieldOffset(4)]
    public int HeaderSize;
    [FieldOffset(8)]
    public int LowDateTime;
    [FieldOffset(12)]
    public int HighDateTime;
    [FieldOffset(16)]
    public int MagicNumber2;
    [FieldOffset(20)]
    public int NumberOfSections;
    [FieldOffset(24)]
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
    public int[] QMIDs;
  }

  /// <summary>
  /// Five ints make each section entry 20 bytes.
  /// </summary>
  [StructLayout(LayoutKind.Explicit)]
  public struct BGLSection {
    [FieldOffset(0)]
    public int SectionType;
    [FieldOffset(4)]
    public int SubSectionsSizes;
    [FieldOffset(8)]
    public int NumberOfSubSections;
    [FieldOffset(12)]
    public int FileOffset;
    [FieldOffset(16)]
    public int SubSectionsTotalSize;
  }
  /// <summary>
  /// Holds the same four ints as BGLSubsection16, but with the default sequential layout and QMID
  /// in place of QMIDA.
  /// </summary>
  public struct BGLSubsection {
    public int QMID;
    public int NumberOfRecords;
    public int FileOffset;
    public int SubSectionsDataSize;
  }

  [StructLayout(LayoutKind.Explicit)]
  public struct BGLSubsection16 {
    [FieldOffset(0)]
    public int QMIDA;
    [FieldOffset(4)]
    public int NumberOfRecords;
    [FieldOffset(8)]
    public int FileOffset;
    [FieldOffset(12)]
    public int SubSectionsDataSize;
  }
  /// <summary>
  /// QMIDB is added at byte 4, which pushes the remaining fields down by 4 bytes and makes the
  /// entry 20 bytes instead of 16.
  /// </summary>
  [StructLayout(LayoutKind.Explicit)]
  public struct BGLSubsection20 {
    [FieldOffset(0)]
    public int QMIDA;
    [FieldOffset(4)]
    public int QMIDB;
    [FieldOffset(8)]
    public int NumberOfRecords;
    [FieldOffset(12)]
    public int FileOffset;
    [FieldOffset(16)]
    public int SubSectionsDataSize;
  }
}
