/*
 * Exercises shared online-banking helpers: byte-array encryption with a fresh key per call, two
 * document extension methods, and Russian-to-English transliteration.
 */
using QuataVik.OnlineBanking.Common;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OnlineBanking.Common.Extensions;
using QuataVik.OnlineBanking.Common.Utility;
using Xunit;

namespace QuataVik.OnlineBanking.Common.Tests;

public class OnlineBankingCommonTests
{
    /// <summary>
    /// A bare IDocument with settable properties, so the extension methods can be tried on chosen
    /// values.
    /// </summary>
    private sealed class Doc : IDocument
    {
        public int? ClientId { get; set; }
        public string Type { get; set; }
        public DocumentState State { get; set; }
        public int? PartnerClientId { get; set; }
        public bool IsClientSignatureRequired { get; set; }
        public bool IsSignedByPartner { get; set; }
        public bool IsSignableInGroup { get; set; }
        public bool IsEditableByPartner { get; set; }
    }

    [Fact]
    public async Task Encrypted_bytes_decrypt_back_only_with_their_key()
    {
        var data = "statement.pdf"u8.ToArray();
        var (encrypted, key, iv) = await ByteArrayEncryption.EncryptAsync(data);
        // Encrypting again yields a second, independent key, used only to try a wrong decryption.
        var (_, otherKey, _) = await ByteArrayEncryption.EncryptAsync(data);

        Assert.NotEqual(data, encrypted);
        Assert.Equal(data, await ByteArrayEncryption.DecryptAsync(encrypted, key, iv));
        byte[] withOtherKey = null;
        // A wrong key may throw or return other bytes. Either way the result must differ, and a
        // throw leaves withOtherKey null.
        try { withOtherKey = await ByteArrayEncryption.DecryptAsync(encrypted, otherKey, iv); }
        catch (System.Security.Cryptography.CryptographicException) { }
        Assert.NotEqual(data, withOtherKey);
    }

    [Fact]
    public void Document_is_partner_created_only_for_another_partner()
    {
        Assert.True(new Doc { ClientId = 1, PartnerClientId = 2 }.IsCreatedByPartner());
        Assert.False(new Doc { ClientId = 1, PartnerClientId = 1 }.IsCreatedByPartner());
        // With no partner set, or the same client on both sides, the document is not
        // partner-created.
        Assert.False(new Doc { ClientId = 1 }.IsCreatedByPartner());
    }

    [Fact]
    public void Document_sub_type_is_the_second_segment()
    {
        Assert.Equal("Local", "Payment.Local.X".GetDocumentSubType());
        // A type with no dot has no second segment, so the result is null.
        Assert.Null("Payment".GetDocumentSubType());
    }

    [Fact]
    public void Latin_runs_in_russian_text_are_quoted_when_transliterated()
    {
        // Cyrillic letters come out as upper-case Latin, while the Latin run AB is kept and
        // wrapped in single quotes.
        Assert.Equal("KOD 'AB' DA", StringConverter.TransliterateFromRussianToEnglish("Код AB да"));
    }
}
