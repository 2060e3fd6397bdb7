/*
 * Calls VelroLor's utility methods directly, with no window open, and checks what they return:
 * barcode bars, digests, encrypted note text, phone formats, and the settings and connection paths
 * of a TestDb. These methods report failure by an empty return or by an error text passed back
 * through ref, not by an exception.
 */
using System;
using System.IO;
using BririMex;
using Xunit;

/// <summary>The host's utility calls on VelroLor.</summary>
public class HostUtilityTests
{
    private readonly VelroLor ext = new VelroLor();

    /// <summary>
    /// The cases cover routing codes of 0, 5, 9 and 11 digits, each with a 20-digit tracking
    /// number, and every expected result has 65 letters.
    /// </summary>
    [Theory]
    // Worked examples of the USPS specification and of the USPS encoder.
    [InlineData("01234567094987654321", "", "ATTFATTDTTADTAATTDTDTATTDAFDDFADFDFTFFFFFTATFAAAATDFFTDAADFTFDTDT")]
    [InlineData("01234567094987654321", "01234", "DTTAFADDTTFTDTFTFDTDDADADAFADFATDDFTAAAFDTTADFAAATDFDTDFADDDTDFFT")]
    [InlineData("01234567094987654321", "012345678", "ADFTTAFDTTTTFATTADTAAATFTFTATDAAAFDDADATATDTDTTDFDTDATADADTDFFTFA")]
    [InlineData("01234567094987654321", "01234567891", "AADTFFDFTDADTAADAATFDTDDAAADDTDTTDAFADADDDTFFFDDTTTADFAAADFTDAADA")]
    [InlineData("23270592831482031240", "96713024817", "DDADATADTAATDTTTDFDTTFTFFADTFTDFTATAAFTTFATDAATATDATATFADAADDTFDT")]
    public void IntelligentMailBarcodeMatchesTheWorkedExamples(string tracking, string routing, string bars)
    {
        Assert.Equal(bars, ext.EncodeZipToIMB_USPS4CB(tracking, routing));
    }

    [Fact]
    public void BarcodeOfAWrongLengthOrDigitGivesAnEmptyText()
    {
        // Each call breaks one rule and gets an empty text back: a 19-digit tracking number, a
        // 4-digit routing code, and a tracking number whose second digit is 5.
        Assert.Equal("", ext.EncodeZipToIMB_USPS4CB("0123456709498765432", "01234"));
        Assert.Equal("", ext.EncodeZipToIMB_USPS4CB("01234567094987654321", "0123"));
        Assert.Equal("", ext.EncodeZipToIMB_USPS4CB("05234567094987654321", ""));
    }

    [Fact]
    public void HashOfTextAndFileUsesTheNamedAlgorithmAndAMissingFileGivesEmpty()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "abc");
        // With false, the first argument is hashed as text and not opened as a file, so it must
        // give the same digest as the temp file holding the same three characters.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", ext.GetHashValueForFile("abc", false));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", ext.GetHashValueForFile(file));
        // Naming SHA256 switches the algorithm and gives a 64-hex-digit digest instead of the
        // default's 32.
        Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", ext.GetHashValueForFile(file, true, "SHA256"));
        File.Delete(file);
        // Once the file is deleted, the same path gives an empty text and not an exception.
        Assert.Equal("", ext.GetHashValueForFile(file));
    }

    [Fact]
    public void NoteTextIsEncryptedAndDecryptedWithTheDatabaseKey()
    {
        // A fresh braced GUID is the key on each run, so the round trip does not depend on any
        // stored key.
        string error = "", key = Guid.NewGuid().ToString("B");
        string secret = ext.EncDecProcedure(key, (byte)'E', "Prefers email", ref error);
        Assert.NotEqual("Prefers email", secret);
        Assert.Equal("Prefers email", ext.EncDecProcedure(key, (byte)'D', secret, ref error));
        Assert.Equal("", error);
        // Text that is not base64 decrypts to an empty string and puts a message starting with the
        // marker into error.
        Assert.Equal("", ext.EncDecProcedure(key, (byte)'D', "not base64!", ref error));
        Assert.StartsWith("***ERROR!***", error);
    }

    [Fact]
    public void PhoneNumbersAreFormattedByTheirDigits()
    {
        // Punctuation is dropped and the digit count decides the shape: ten digits give area code,
        // prefix and line, and seven give prefix and line. Text with neither count, here two
        // digits, comes back unchanged.
        Assert.Equal("(217) 555-0100", ext.FormatPhoneNumber("217.555.0100"));
        Assert.Equal("555-0100", ext.FormatPhoneNumber("5550100"));
        Assert.Equal("ext 12", ext.FormatPhoneNumber("ext 12"));
    }

    [Fact]
    public void SettingsFileNamesAndConnectionStringPointAtTheDatabase()
    {
        using (TestDb db = new TestDb())
        {
            // The settings file sits in the test database's folder, and GetDatabasePathAndName
            // returns the full path while setting name through ref to the bare file name.
            Assert.Equal(Path.Combine(db.Folder, "BririMex.ini"), ext.GetShepherdsStaffINIPathAndName());
            string name = "";
            Assert.Equal(db.Folder + "\\Church.mdb", SS_System.GetDatabasePathAndName(ref name));
            Assert.Equal("Church.mdb", name);
            Assert.Equal(db.ConnectionString, ext.BuildMSAccessConnectionString(db.Folder, "Church.mdb"));
            Assert.Equal(Temp_Class.BuildAccessMDBConnectionString(db.Folder + "\\Church.mdb"), SS_DB.GetConnectionString());
        }
    }
}
