/*
 * Fifteen identifiers numbered 0 to 14 in declared order, so inserting one shifts every later
 * number.
 */
namespace WelreNor.WebCrawler.CourierReceipt {
    public enum ExpressCompany {
        EMS,
        shentong,
        yuantong,
        zhongtong,
        huitong,
        tiantian,
        yunda,
        ShunFeng,
        zhaijisong,
        cces,
        pingyou,
        sure,
        kuaijie,
        zhongtie,
        yousu
    }
}
