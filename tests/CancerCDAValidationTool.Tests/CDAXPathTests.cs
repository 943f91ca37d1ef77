/*
 * Checks CDAXPath, the parser the validator uses to query documents. One test covers how a path is
 * given a namespace prefix, one covers how matches are counted and read by one-based position, and
 * one covers how the last step of a path marks an attribute. The reading test loads Document with
 * ReadXML first and decorates every path with the "urn" prefix before querying.
 */
using CancerCDAValidationTool;
using Xunit;

namespace CancerCDAValidationTool.Tests
{
    public class CDAXPathTests
    {
        /// <summary>
        /// Document sits in a default namespace, so steps without a prefix would not match its
        /// elements; its two templateId elements give a repeat count of two.
        /// </summary>
        private const string Document =
            "<ClinicalDocument xmlns='urn:hl7-org:v3'><templateId root='a'/><templateId root='b'/>" +
            "<title>Report</title><author><assignedAuthor><id root='2.16.840.1.113883.4.6' extension='1234567890'/></assignedAuthor></author></ClinicalDocument>";

        [Fact]
        public void DecoratePrefixesElementStepsAndPredicatesButNotAttributesFunctionsOrLiterals()
        {
            CDAXPath parser = new CDAXPath();
            // Each element step gets "urn:", including the step inside the predicate, while the
            // @root and @extension steps and the quoted literal stay as they are.
            Assert.Equal("urn:ClinicalDocument/urn:author/urn:assignedAuthor/urn:id[@root='2.16.840.1.113883.4.6']/@extension",
                parser.DecorateXPathWithNameSpace("ClinicalDocument/author/assignedAuthor/id[@root='2.16.840.1.113883.4.6']/@extension", "urn"));
            // Quoted text with a space, the "and" operator, the numeric predicate [2] and the
            // text() call must come through unchanged; only the names a, b, c and d get the
            // prefix.
            Assert.Equal("urn:a[urn:b/urn:c='x y' and urn:d][2]/text()",
                parser.DecorateXPathWithNameSpace("a[b/c='x y' and d][2]/text()", "urn"));
            // A step that already carries the prefix is not prefixed a second time.
            Assert.Equal("urn:a/urn:b", parser.DecorateXPathWithNameSpace("urn:a/b", "urn"));
        }

        [Fact]
        public void RepeatsAndValuesAreCountedFromOneWithInvalidOutsideTheMatches()
        {
            CDAXPath parser = new CDAXPath();
            parser.ReadXML(Document);
            string path = parser.DecorateXPathWithNameSpace("ClinicalDocument/templateId/@root", "urn");

            Assert.Equal(2, parser.GetRepeats(path));
            Assert.Equal("a", parser.GetValue(path, 1));
            Assert.Equal("b", parser.GetValue(path, 2));
            // With two matches, positions 0 and 3 are both out of range and give the "*INVALID*"
            // marker instead of throwing.
            Assert.Equal("*INVALID*", parser.GetValue(path, 0));
            Assert.Equal("*INVALID*", parser.GetValue(path, 3));
            Assert.Equal("Report", parser.GetValue(parser.DecorateXPathWithNameSpace("ClinicalDocument/title", "urn"), 1));
            Assert.Equal(0, parser.GetRepeats(parser.DecorateXPathWithNameSpace("ClinicalDocument/missing", "urn")));
            // A path that cannot be parsed counts zero matches and reads as "*INVALID*" rather
            // than raising an error.
            Assert.Equal(0, parser.GetRepeats("urn:ClinicalDocument/[["));
            Assert.Equal("*INVALID*", parser.GetValue("urn:ClinicalDocument/[[", 1));
        }

        [Fact]
        public void IsAttributeLooksAtTheLastStepOnly()
        {
            CDAXPath parser = new CDAXPath();
            // The predicate also holds @root, but only the final step decides the answer.
            Assert.True(parser.IsAttribute("ClinicalDocument/id[@root='x']/@extension"));
            Assert.False(parser.IsAttribute("ClinicalDocument/id[@root='x']"));
        }
    }
}
