/*
 * Defines four enum members whose values are distinct single bits.
 */
namespace SathachHangAQData
{
    /// <summary>
    /// Bit values allow combining members, e.g. Cau1 | Cau3 equals 5.
    /// </summary>
    public enum ECauDung { Cau1 = 1, Cau2 = 2, Cau3 = 4, Cau4 = 8 }
}
