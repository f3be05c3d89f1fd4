/*
 * Defines seven enum members with consecutive values from 0 to 6.
 */
namespace SathachHangAQData
{
    /// <summary>
    /// Values are sequential, so members cannot be OR-combined like bit flags.
    /// </summary>
    public enum ENhomCauHoi { KhaiNiemQuyTac = 0, NghiepVuVanTai = 1, VanHoaDaoDuc = 2, KyThuatLaiXe = 3, CauTaoSuaChua = 4, BienBao = 5, SaHinh = 6 }
}
