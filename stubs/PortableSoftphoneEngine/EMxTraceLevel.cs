// Stand-in for the native softphone engine's trace levels (the engine is not in the repository):
// one bit per level, level 0 the most important.
internal enum EMxTraceLevel
{
    eLevel0 = 0x1,
    eLevel1 = 0x2,
    eLevel2 = 0x4,
    eLevel3 = 0x8,
    eLevel4 = 0x10,
}
