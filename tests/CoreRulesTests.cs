/*
 * Checks rules that need no database: how CombineOrSplitApartPaths splits and joins Windows paths
 * and file names, how SS_KeyValuePair compares, what a copied user detail keeps, and the text the
 * SQL quoting helpers write.
 */
using System;
using BririMex;
using Xunit;

public class CoreRulesTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own GeneralProceduresClass.
    /// </summary>
    private readonly GeneralProceduresClass gpc = new GeneralProceduresClass();

    [Fact]
    public void PathSplitAndCombineFollowTheBackslashRules()
    {
        // Given a path alone, it returns the parent folder and ignores a trailing backslash. A
        // name with no backslash gives "***ERROR***", and joining does not double the backslash.
        Assert.Equal(@"C:\a", gpc.CombineOrSplitApartPaths(@"C:\a\b\"));
        Assert.Equal("b", gpc.CombineOrSplitApartPaths(@"C:\a\b", null, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART));
        Assert.Equal("***ERROR***", gpc.CombineOrSplitApartPaths("file.txt"));
        Assert.Equal(@"C:\Data\x.txt", gpc.CombineOrSplitApartPaths(@"C:\Data", @"\x.txt"));
        Assert.Equal("report.txt", gpc.CombineOrSplitApartPaths("report", ".txt", GeneralProceduresClass.ADD_FILE_EXTENSION_TO_FILENAME));
    }

    [Fact]
    public void FileNameSplitsFromItsExtensionButALeadingDotStaysWhole()
    {
        // The split is at the last dot: "backup.2024.zip" gives "backup.2024" and "zip".
        Assert.Equal("backup.2024", gpc.CombineOrSplitApartPaths("backup.2024.zip", GeneralProceduresClass.SPLIT_FILENAME_FROM_EXTENSION));
        Assert.Equal("zip", gpc.CombineOrSplitApartPaths("backup.zip", GeneralProceduresClass.SPLIT_FILENAME_FROM_EXTENSION, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART));
        // A name whose only dot is its first character has no extension, so asking for the second
        // part returns ".cfg" whole.
        Assert.Equal(".cfg", gpc.CombineOrSplitApartPaths(".cfg", GeneralProceduresClass.SPLIT_FILENAME_FROM_EXTENSION, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART));
    }

    [Fact]
    public void DriveOrShareIsSplitFromTheRest()
    {
        string drive = GeneralProceduresClass.GET_DRIVE_LETTER_OR_SERVER_SHARENAME;
        // A drive keeps its backslash, "C:\", and the rest starts with one. A share counts as
        // "\\srv\share" only when more follows it; a bare "C:" comes back as is, and a relative
        // path gives "".
        Assert.Equal(@"C:\", gpc.CombineOrSplitApartPaths(@"C:\Data\x.txt", drive));
        Assert.Equal(@"\Data\x.txt", gpc.CombineOrSplitApartPaths(@"C:\Data\x.txt", drive, GeneralProceduresClass.RETURN_FILENAME_OR_SECOND_PART));
        Assert.Equal(@"\\srv\share", gpc.CombineOrSplitApartPaths(@"\\srv\share\a", drive));
        Assert.Equal("", gpc.CombineOrSplitApartPaths(@"\\srv\share", drive));
        Assert.Equal("C:", gpc.CombineOrSplitApartPaths("C:", drive));
        Assert.Equal("", gpc.CombineOrSplitApartPaths(@"Data\x.txt", drive));
    }

    [Fact]
    public void KeyValuePairsAreEqualByKeyAloneAndRefuseOtherTypes()
    {
        // Equality and hash code use the key only, null is unequal, and comparing with any other
        // type throws ArgumentException.
        var a = new SS_Data.SS_KeyValuePair(7, "Smith, Ann");
        Assert.True(a.Equals(new SS_Data.SS_KeyValuePair(7, "Other")));
        Assert.False(a.Equals(new SS_Data.SS_KeyValuePair(8, "Smith, Ann")));
        Assert.False(a.Equals(null));
        Assert.Equal(a.GetHashCode(), new SS_Data.SS_KeyValuePair(7, "x").GetHashCode());
        Assert.Throws<ArgumentException>(() => a.Equals("Smith, Ann"));
    }

    [Fact]
    public void ACopiedUserKeepsItsOwnRightsAndNotThoseAnAdminIsGranted()
    {
        // The copy is made from an admin and then has IsSysAdmin cleared; its membership and visit
        // rights are expected to follow its own flag, not the admin's.
        var admin = new SS_UserInfo.Cls_UserDetail { UserID = "JO", IsSysAdmin = true };
        var copy = new SS_UserInfo.Cls_UserDetail();
        admin.CreateDeepCopy(ref copy);
        copy.IsSysAdmin = false;
        Assert.False(copy.IsMembershipSuper);
        Assert.False(copy.HasVisitsAccess);
    }

    [Fact]
    public void QuotingHelpersWriteAccessLiterals()
    {
        // An empty string quoted is two double quotes. The OrNull helpers write NULL for empty or
        // null input and wrap other text in double quotes.
        Assert.Equal("\"\"", SS_DB.QuoteIt(""));
        Assert.Equal("NULL", SS_DB.QuoteItOrNullSQL(""));
        Assert.Equal("\"A\"", SS_DB.QuoteItOrNullSQL("A"));
        Assert.Equal("NULL", SS_DB.DateToCDateOrNullSQL(null));
    }
}
