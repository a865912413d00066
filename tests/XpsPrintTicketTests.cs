/*
 * Builds small print tickets in memory and checks that PrintPreview is true only when a
 * ctx:JobPreview feature holds a ctx:Yes option.
 */
using System.IO;
using System.Text;
using xpsprinthelper;
using Xunit;

public class XpsPrintTicketTests
{
    static bool PreviewOf(string children)
    {
        // Only the psf and ctx prefixes are declared, so each case supplies just the root's
        // children.
        string ticket = "<psf:PrintTicket xmlns:psf=\"urn:psf\" xmlns:ctx=\"urn:ctx\">" + children + "</psf:PrintTicket>";
        using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(ticket)))
            return new ObrotroXpsPrintTicket(stream, 0).PrintPreview;
    }

    [Fact]
    public void JobPreviewFollowedByYesInOneChildSetsPreview()
    {
        Assert.True(PreviewOf("<psf:Feature name=\"ctx:JobPreview\"><psf:Option name=\"ctx:Yes\"/></psf:Feature>"));
    }

    [Fact]
    public void JobPreviewWithAnotherOptionOrNoJobPreviewLeavesPreviewFalse()
    {
        Assert.False(PreviewOf("<psf:Feature name=\"ctx:JobPreview\"><psf:Option name=\"ctx:No\"/></psf:Feature>"));
        // Here ctx:Yes comes first, as a sibling feature's name, and JobPreview has no option.
        Assert.False(PreviewOf("<psf:Feature name=\"ctx:Yes\"/><psf:Feature name=\"ctx:JobPreview\"/>"));
        Assert.False(PreviewOf("<psf:Feature name=\"psk:JobCopies\"><psf:Option name=\"ctx:Yes\"/></psf:Feature>"));
    }
}
