/*
 * Stand-in for the payment terminal's native driver "arccom" that QuataVik.Arcus2Client calls
 * through LibraryImport; it is not the vendor's driver. It keeps the parameters the client sets
 * and answers purchase, refund and the two voids from its own journal of purchases.
 * The terminal it answers for is named by the ARCUS_ID parameter, else the ARCUS_ID environment
 * variable. Response codes follow Constants.Arcus2ResponseCode.
 * Built by .ci/run, before the tests build:
 *   mkdir -p stubs/Arcus/bin && gcc -shared -fPIC -O2 -o stubs/Arcus/bin/arccom.dll stubs/Arcus/arccom.c
 */
#include <stdlib.h>
#include <string.h>
#include <stdio.h>
#include <time.h>

#define MAX_PARAMS 32
#define MAX_TEXT 128
#define MAX_JOURNAL 256

enum { ACCEPTED = 0, SYSTEM_ERROR = 5, INVALID_TRANSACTION = 902, DUPLICATE_TRANSACTION = 913,
       LOST_ORIGINAL_TRANSACTION = 914, AMOUNT_IS_NOT_CORRECT = 915 };

enum { PURCHASE = 1, VOID_LAST = 2, REFUND = 3, VOID = 4 };

typedef struct { char key[MAX_TEXT]; char value[MAX_TEXT]; } param;

typedef struct { int count; param params[MAX_PARAMS]; } pos;

typedef struct { char rrn[24]; long amount; long refunded; int voided; } purchase;

/* The terminal's journal outlives each driver object, as the device does. */
static purchase journal[MAX_JOURNAL];
static int journal_count;
static int last_purchase = -1;
static long next_rrn;

static param *find(pos *p, const char *key)
{
    for (int i = 0; i < p->count; i++)
        if (strcmp(p->params[i].key, key) == 0)
            return &p->params[i];
    return NULL;
}

static const char *get(pos *p, const char *key)
{
    param *found = find(p, key);
    return found ? found->value : NULL;
}

static int set(pos *p, const char *key, const char *value, size_t length)
{
    param *found = find(p, key);
    if (!found)
    {
        if (p->count == MAX_PARAMS || strlen(key) >= MAX_TEXT)
            return -1;
        found = &p->params[p->count++];
        strcpy(found->key, key);
    }
    if (length >= MAX_TEXT)
        return -1;
    memcpy(found->value, value, length);
    found->value[length] = 0;
    return 0;
}

/* Minor units as plain digits; anything else (such as "1234.5") is not an amount. */
static long amount_of(pos *p, const char *key)
{
    const char *text = get(p, key);
    if (!text || !*text || strspn(text, "0123456789") != strlen(text) || strlen(text) > 15)
        return -1;
    return atol(text);
}

static purchase *find_purchase(const char *rrn)
{
    for (int i = 0; rrn && i < journal_count; i++)
        if (strcmp(journal[i].rrn, rrn) == 0)
            return &journal[i];
    return NULL;
}

static void issue_rrn(pos *p)
{
    char rrn[24];
    if (next_rrn == 0)
        next_rrn = (long)time(NULL) % 1000000 * 1000000;
    snprintf(rrn, sizeof rrn, "%012ld", ++next_rrn);
    set(p, "rrn", rrn, strlen(rrn));
}

static int run(pos *p, int command)
{
    const char *terminal = get(p, "ARCUS_ID");
    if (!terminal || !*terminal)
        terminal = getenv("ARCUS_ID");
    if (!terminal || !*terminal)
        return SYSTEM_ERROR;
    set(p, "terminal_id", terminal, strlen(terminal));

    long amount = amount_of(p, "amount");
    purchase *original;
    switch (command)
    {
    case PURCHASE:
        if (amount <= 0)
            return AMOUNT_IS_NOT_CORRECT;
        if (journal_count == MAX_JOURNAL)
            return SYSTEM_ERROR;
        issue_rrn(p);
        original = &journal[journal_count];
        memset(original, 0, sizeof *original);
        strcpy(original->rrn, get(p, "rrn"));
        original->amount = amount;
        last_purchase = journal_count++;
        return ACCEPTED;
    case REFUND:
        original = find_purchase(get(p, "rrn"));
        if (!original || original->voided)
            return LOST_ORIGINAL_TRANSACTION;
        if (amount <= 0 || amount_of(p, "original_amount") != original->amount
            || original->refunded + amount > original->amount)
            return AMOUNT_IS_NOT_CORRECT;
        original->refunded += amount;
        issue_rrn(p);
        return ACCEPTED;
    case VOID:
        original = find_purchase(get(p, "rrn"));
        if (!original)
            return LOST_ORIGINAL_TRANSACTION;
        if (amount != original->amount)
            return AMOUNT_IS_NOT_CORRECT;
        if (original->voided || original->refunded)
            return DUPLICATE_TRANSACTION;
        original->voided = 1;
        return ACCEPTED;
    case VOID_LAST:
        if (last_purchase < 0 || journal[last_purchase].voided || journal[last_purchase].refunded)
            return LOST_ORIGINAL_TRANSACTION;
        journal[last_purchase].voided = 1;
        return ACCEPTED;
    default:
        return INVALID_TRANSACTION;
    }
}

void *CreateITPos(void)
{
    return calloc(1, sizeof(pos));
}

void *DeleteITPos(void *handle)
{
    free(handle);
    return NULL;
}

int ITPosSet(void *handle, const char *key, const char *value, int length)
{
    if (!handle || !key || !value)
        return -1;
    return set((pos *)handle, key, value, length < 0 ? strlen(value) : (size_t)length);
}

int ITPosGet(void *handle, const char *key, char *value, int length)
{
    const char *found = handle && key ? get((pos *)handle, key) : NULL;
    if (!found || !value || length <= 0)
        return -1;
    int size = (int)strlen(found);
    if (size > length)
        size = length;
    memcpy(value, found, size);
    return size;
}

int ITPosRun(void *handle, int command)
{
    if (!handle)
        return SYSTEM_ERROR;
    pos *p = (pos *)handle;
    int code = run(p, command);
    char text[8];
    snprintf(text, sizeof text, "%d", code);
    set(p, "response_code", text, strlen(text));
    return code;
}
