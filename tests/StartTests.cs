/*
 * Opens each form number through ShowDotNETModalForm with a fresh TestDb, then checks which Form
 * type appears and what integer comes back once the window closes. The Forms collection keeps
 * these window tests from running at the same time as the others in that collection.
 */
using System.Windows.Forms;
using BririMex;
using Xunit;

/// <summary>The host's start: VelroLor opens each form through ShowDotNETModalForm.</summary>
[Collection("Forms")]
public class StartTests
{
    [Theory]
    [InlineData(VelroLor.FORM_SUBGROUP_DYNAMIC, "frmSubgroupDynamicAddEdit", 0)]
    [InlineData(VelroLor.FORM_SUBGROUP_STATIC, "frmSubgroupStaticAddEdit", 0)]
    [InlineData(VelroLor.FORM_SUBGROUP_COMBINED, "frmSubgroupCombinedAddEdit", 0)]
    [InlineData(VelroLor.FORM_SELECT_SUBGROUP, "frmSelectSubgroup", 0)]
    [InlineData(VelroLor.FORM_AST_MASS_UPDATE, "frmM_ASTMassUpdate", (int)DialogResult.Cancel)]
    public void EachFormOpensAndClosingItReturnsNothingChosen(int form, string type, int expected)
    {
        using (TestDb db = new TestDb())
        {
            string opened = null, error = "";
            // The single step records the opened type, checks that the form has controls, and
            // closes it without choosing; most forms then return 0, while the mass update form
            // returns Cancel.
            int result = FormDriver.Run(() => new VelroLor().ShowDotNETModalForm("<AppInfo/>", form, "ADMIN", ref error),
                f => { opened = f.GetType().Name; Assert.True(f.Controls.Count > 0); f.Close(); });
            Assert.Equal(type, opened);
            Assert.Equal(expected, result);
            Assert.Equal("", error);
        }
    }

    [Fact]
    public void MergeFormAsksFirstAndNoClosesItWithOK()
    {
        using (TestDb db = new TestDb())
        {
            string error = "", question = null;
            // Answering No to the Caution box closes the merge form before it is shown, and the
            // call still returns OK.
            int result = FormDriver.Run(() => new VelroLor().ShowDotNETModalForm("<AppInfo/>", VelroLor.FORM_MERGE_PERSON, "ADMIN", ref error),
                box => { question = box.Text; FormDriver.Answer(box, "No"); });
            Assert.Equal("Caution!", question);
            Assert.Equal((int)DialogResult.OK, result);
        }
    }

    [Fact]
    public void UnknownFormNumberComesBackAsAnError()
    {
        using (TestDb db = new TestDb())
        {
            string error = "";
            // No window opens for form 99, so no FormDriver is needed; the call returns -1 and
            // error names the number.
            Assert.Equal(-1, new VelroLor().ShowDotNETModalForm("<AppInfo/>", 99, "ADMIN", ref error));
            Assert.Contains("99", error);
        }
    }
}
