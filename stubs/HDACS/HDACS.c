/* Stand-in for HDACS.dll, the native controller library that SDKLibrary's THDACS declares (called by
   CHDE200N_DLL, LinkDevice960 and the RAC-2000 downloads of ElvaNex, SyviDex, LanmeLor, CaldeVik and IxleLix). No device is behind
   it: it answers as a connected one would. Channels and sockets get handles, calls succeed, cards
   added are kept in a table (deleted ones removed), and what is written to EE, RAM, flash,
   parameter and NCU tables, the date-time and the agent code is kept in memory for the process
   and read back from it (zeros until written). No event records: polls find none. */
#include <stdio.h>
#include <string.h>

#define MEM 0x10000
#define FLASH 0x100000
#define MAXCARDS 4096
#define NO_RECORD -1401 /* the SDK's FAULT_WITHOUT_POLLING_RECORD */

static unsigned int handles;
static unsigned char ee[MEM], ram[MEM], flash[FLASH], ncuTable[MEM], ncuParam[MEM];
static unsigned char para[1024], sysPara[1024], agent[16], devices[256][1024];
static int paraLen, sysParaLen, agentLen, deviceLen[256];
static char cards[MAXCARDS][33];
static int cardCount;
static char date[32] = "", time_[32] = "", ncuDate[16] = "00000000", ncuTime[16] = "000000";

static int put(unsigned char *mem, int size, const unsigned char *data, int addr, int len)
{
    if (addr < 0 || len < 0 || addr + len > size) return -1;
    if (data) memcpy(mem + addr, data, len);
    return 0;
}

static int get(const unsigned char *mem, int size, unsigned char *data, int *outLen, int addr, int len)
{
    if (addr < 0 || len < 0 || addr + len > size) return -1;
    memcpy(data, mem + addr, len);
    if (outLen) *outLen = len;
    return 0;
}

static int findCard(const char *no, int len)
{
    for (int i = 0; i < cardCount; i++)
        if ((int)strlen(cards[i]) == len && strncmp(cards[i], no, len) == 0) return i;
    return -1;
}

static int addCard(const char *no, int len)
{
    if (!no || len <= 0 || len > 32) return -1;
    if (findCard(no, len) >= 0) return 0;
    if (cardCount >= MAXCARDS) return -1;
    memcpy(cards[cardCount], no, len);
    cards[cardCount++][len] = 0;
    return 0;
}

static int delCard(const char *no, int len)
{
    int i = no ? findCard(no, len) : -1;
    if (i >= 0) memmove(cards[i], cards[i + 1], (size_t)(--cardCount - i) * sizeof cards[0]);
    return 0;
}

/* Channels */
int hacOpenChannel(const char *port, int cardinal, unsigned int *h) { *h = ++handles; return 0; }
int hacOpenChannelEX(const char *port, int cardinal, int check, unsigned int *h, unsigned int timeout) { *h = ++handles; return 0; }
int hacCloseChannel(unsigned int h) { return 0; }

/* Date-time and version */
int hacSetDateTime(int node, const char *d, const char *t, unsigned int h, int timeout)
{
    snprintf(date, sizeof date, "%s", d ? d : "");
    snprintf(time_, sizeof time_, "%s", t ? t : "");
    return 0;
}
int hacGetDateTime(int node, char *d, char *t, unsigned int h, int timeout)
{
    strcpy(d, date);
    strcpy(t, time_);
    return 0;
}
int hacGetVersion(int node, unsigned char *data, unsigned int h, int timeout) { return 0; }

/* Cards */
int hacAddCard(int node, const char *no, int len, const char *pwd, int plen, int tz, char status, unsigned int h, int timeout) { return addCard(no, len); }
int hacAddCardEX(int node, const char *no, int len, const char *pwd, int plen, const char *name, int nlen, int tz, char status, unsigned int h, int timeout) { return addCard(no, len); }
int hacDelCard(int node, const char *no, int len, unsigned int h, int timeout) { return delCard(no, len); }
int hacAddZCard(int node, const char *no, int len, const char *pwd, int plen, char status, unsigned int h, int timeout) { return addCard(no, len); }
int hacDelZCard(int node, const char *no, int len, unsigned int h, int timeout) { return delCard(no, len); }
int hacAddCardFingerPrint(int node, const char *no, int len, const char *pwd, int plen, int tz, int status, unsigned char *fp1, unsigned char *fp2, unsigned int h, int timeout) { return addCard(no, len); }
int hacAddCardFingerPrintEx(int node, const char *no, int len, const char *pwd, int plen, const char *name, int nlen, int tz, int status, unsigned char *fp1, unsigned char *fp2, unsigned int h, int timeout) { return addCard(no, len); }
int hacFingerPrinterQueryUser(int node, unsigned int h, int len, const char *no, unsigned char *fp1, unsigned char *fp2, int *fmtLen, int *rc, int timeout)
{
    *rc = findCard(no, len) >= 0 ? 0 : -1;
    return *rc;
}

/* Memories and parameters */
int hacGetEEData(int node, unsigned char *d, int *outLen, int addr, int len, unsigned int h, int timeout) { return get(ee, MEM, d, outLen, addr, len); }
int hacSetEEData(int node, const unsigned char *d, int addr, int len, unsigned int h, int timeout) { return put(ee, MEM, d, addr, len); }
int hacGetRAMData(int node, unsigned char *d, int *outLen, int addr, int len, unsigned int h, int timeout) { return get(ram, MEM, d, outLen, addr, len); }
int hacSetRAMData(int node, const unsigned char *d, int addr, int len, unsigned int h, int timeout) { return put(ram, MEM, d, addr, len); }
int hacGetFlashData(int node, unsigned char *d, int *outLen, int addr, int len, unsigned int h, int timeout) { return get(flash, FLASH, d, outLen, addr, len); }
int hacSetFlashData(int node, const unsigned char *d, int addr, int len, unsigned int h, int timeout) { return put(flash, FLASH, d, addr, len); }
int hacGetParaData(int node, unsigned char *d, int *outLen, unsigned int h, int timeout) { return get(para, sizeof para, d, outLen, 0, paraLen); }
int hacSetParaData(int node, const unsigned char *d, int len, unsigned int h, int timeout)
{
    if (put(para, sizeof para, d, 0, len)) return -1;
    paraLen = len;
    return 0;
}
int hacGetSysParaData(int node, unsigned char *d, int *outLen, unsigned int h, int timeout) { return get(sysPara, sizeof sysPara, d, outLen, 0, sysParaLen); }
int hacSetSysParaData(int node, const unsigned char *d, int len, unsigned int h, int timeout)
{
    if (put(sysPara, sizeof sysPara, d, 0, len)) return -1;
    sysParaLen = len;
    return 0;
}
int hacSetMifare(int node, int keyType, int block, int start, int digits, int compact, const unsigned char *key, unsigned int h, int timeout) { return 0; }
int hacSetAgentCode(int node, const unsigned char *d, int len, unsigned int h, int timeout)
{
    if (put(agent, sizeof agent, d, 0, len)) return -1;
    agentLen = len;
    return 0;
}

/* NCU (hs...) */
int hsNCUOpenSocket(unsigned int *h, const char *ip, int mode, unsigned int timeout) { *h = ++handles; return 0; }
int hsNCUCloseSocket(unsigned int h) { return 0; }
int hsLoginNCU(unsigned int h, int mode, const char *pwd, int *rc, unsigned int timeout) { *rc = 0; return 0; }
int hsLogoutNCU(unsigned int h, int mode, int *rc, unsigned int timeout) { *rc = 0; return 0; }
int hsInitialNCU(unsigned int h, unsigned char flag, int *rc, unsigned int timeout) { *rc = 0; return 0; }
int hsWriteNCUDateTime(unsigned int h, const char *d, const char *t, int *rc, unsigned int timeout)
{
    /* d: yyyyMMdd and the weekday (Sunday 7), t: HHmmss */
    snprintf(ncuDate, sizeof ncuDate, "%s", d);
    snprintf(ncuTime, sizeof ncuTime, "%s", t);
    *rc = 0;
    return 0;
}
int hsReadNCUDateTime(unsigned int h, char *d, char *t, int *rc, unsigned int timeout)
{
    /* read back as "yyyy/MM/dd w " and "HH:mm:ss" */
    sprintf(d, "%.4s/%.2s/%.2s %c ", ncuDate, ncuDate + 4, ncuDate + 6, ncuDate[8] ? ncuDate[8] : '0');
    sprintf(t, "%.2s:%.2s:%.2s", ncuTime, ncuTime + 2, ncuTime + 4);
    *rc = 0;
    return 0;
}
int hsGetNCUInfo(unsigned int h, unsigned char *info, int *len, int *rc, unsigned int timeout)
{
    memset(info, 0, 16);
    *len = 16;
    *rc = 0;
    return 0;
}
int hsSetDeivePollingID(unsigned int h, const unsigned char *d, int len, int *rc, unsigned int timeout) { *rc = 0; return 0; }
int hsReceiveLog(unsigned int h, int type, int *dev, char *d, char *t, int *status, unsigned char *card, int *cardCode, int *event, int *rc, unsigned int timeout)
{
    *rc = NO_RECORD;
    return NO_RECORD;
}
int hsReceiveRecord(unsigned int h, int type, unsigned char *rec, int *count, int *rc, unsigned int timeout)
{
    *count = 0;
    *rc = 0;
    return 0;
}
/* Functions 521/522 write/read the NCU table, 523/524 its parameters; the send data is offset and
   size (2 bytes each, low first) then the data. A read answers the reply frame: 12 bytes of head,
   then the data. */
int hsNCUSet(unsigned int h, int func, const unsigned char *send, int sendLen, unsigned char *recv, int *recvLen, int *rc, unsigned int timeout)
{
    unsigned char *mem = (func == 521 || func == 522) ? ncuTable : (func == 523 || func == 524) ? ncuParam : 0;
    int off = sendLen >= 4 ? send[0] | send[1] << 8 : 0, size = sendLen >= 4 ? send[2] | send[3] << 8 : 0;
    *rc = 0;
    if (mem && (func == 521 || func == 523)) { *recvLen = 0; return put(mem, MEM, send + 4, off, size < sendLen - 4 ? size : sendLen - 4); }
    if (!mem || size + 12 > *recvLen) { *recvLen = 0; return mem ? -1 : 0; }
    memset(recv, 0, 12);
    recv[0] = 0x02; recv[1] = 0x19; recv[2] = 0x91; recv[3] = 0x07;
    recv[4] = size & 0xFF; recv[5] = size >> 8;
    recv[9] = func >> 8; recv[10] = func & 0xFF;
    *recvLen = 12 + size;
    return get(mem, MEM, recv + 12, 0, off, size);
}
int hsWriteDevice(unsigned int h, int dev, int wto, int index, const unsigned char *d, int len, int *rc, unsigned int timeout)
{
    *rc = 0;
    if (put(devices[index & 0xFF], 1024, d, 0, len)) return -1;
    deviceLen[index & 0xFF] = len;
    return 0;
}
int hsReadDevice(unsigned int h, int dev, int rto, int index, unsigned char *d, int *len, int *rc, unsigned int timeout)
{
    *rc = 0;
    return get(devices[index & 0xFF], 1024, d, len, 0, deviceLen[index & 0xFF]);
}
