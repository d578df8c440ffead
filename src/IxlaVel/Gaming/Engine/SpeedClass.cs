/*
 * Network classes in declared order, from NoInternet (0) through GSM, 2G, 3G and HSPA releases to
 * LTE_A_4GA (12).
 */
namespace IxlaVel.Gaming.Engine
{
    public enum SpeedClass
    {
        NoInternet,
        GSM,
        GPRS_G,
        EDGE_2G,
        UTMS_3G,
        HSPA,
        HSPA_P_R6,
        HSPA_P_R7,
        HSPA_P_R8,
        HSPA_P_R9,
        HSPA_P_R10,
        LTE_4G,
        LTE_A_4GA
    }
}
