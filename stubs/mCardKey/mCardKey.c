/* Stand-in for mCardKey_DLL.dll, the native card-key library that PelreVik's DraromexSDK calls
   (mCardEncryptionData, mCardTimeLimitedEncryptionData). The real key generation is not here:
   each entry point hands its input data back as it is, and its length in the out size. */
#include <string.h>

int mCardEncryptionData(const unsigned char *inCardData, int inCardDataSize, int inCardType,
                        const unsigned char *inKeyData, unsigned char *outContextData, int *outContextDataSize)
{
    memcpy(outContextData, inCardData, inCardDataSize);
    *outContextDataSize = inCardDataSize;
    return 0;
}

int mCardTimeLimitedEncryptionData(const unsigned char *inmCardData, int inmCardDataSize,
                                   const unsigned char *inStartTime, const unsigned char *inEndTime,
                                   const unsigned char *inVerifyKeyData,
                                   unsigned char *outContextData, int *outContextDataSize)
{
    memcpy(outContextData, inmCardData, inmCardDataSize);
    *outContextDataSize = inmCardDataSize;
    return 0;
}
