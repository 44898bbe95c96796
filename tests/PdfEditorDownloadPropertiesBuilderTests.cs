/*
 * Checks the URL of each editor download channel: the editor's base URL, then uid, wid and
 * partner, with extra parameters appended last; an editor lacking a B2C download must throw
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.Shared;
using Xunit;

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class PdfEditorDownloadPropertiesBuilderTests
    {
        private readonly PdfEditorDownloadPropertiesBuilder _builder = new PdfEditorDownloadPropertiesBuilder();
        private readonly Dictionary<string, string> _noParameters = new Dictionary<string, string>();

        [Fact]
        public void EachChannelGivesItsBaseUrlWithUidWidAndPartner()
        {
            // B2C PDF Architect uses version 9; the B2B and TS channels below use version 8 with
            // their own download ids.
            Assert.Equal("https://download.example.com/pdfarchitect9/YOUR-PDFARCHITECT9-B2C-DOWNLOAD-ID?uid=YOUR-UID&wid=YOUR-ARCHITECT-WID&partner=creator_architect",
                _builder.GetPdfEditorDownloadPropertiesB2C(PdfEditor.PdfArchitect).BuildUrl(_noParameters));
            // SodaPdf differs from PDF Architect in both wid and partner, so the editor, not the
            // channel, picks those two.
            Assert.Equal("https://download.example.com/sodapdf14/YOUR-SODAPDF14-B2C-DOWNLOAD-ID?uid=YOUR-UID&wid=YOUR-SODA-WID&partner=creator_soda",
                _builder.GetPdfEditorDownloadPropertiesB2C(PdfEditor.SodaPdf).BuildUrl(_noParameters));
            Assert.Equal("https://download.example.com/pdfarchitect8/YOUR-PDFARCHITECT8-B2B-DOWNLOAD-ID?uid=YOUR-UID&wid=YOUR-ARCHITECT-WID&partner=creator_architect",
                _builder.GetPdfEditorDownloadPropertiesB2B().BuildUrl(_noParameters));
            Assert.Equal("https://download.example.com/pdfarchitect8/YOUR-PDFARCHITECT8-TS-DOWNLOAD-ID?uid=YOUR-UID&wid=YOUR-ARCHITECT-WID&partner=creator_architect",
                _builder.GetPdfEditorDownloadPropertiesTs().BuildUrl(_noParameters));
        }

        [Fact]
        public void BuildUrlAppendsAdditionalParameters()
        {
            // One extra pair, lang=de, is joined with '&' after partner, leaving the base
            // parameters in place.
            var url = _builder.GetPdfEditorDownloadPropertiesTs().BuildUrl(new Dictionary<string, string> { ["lang"] = "de" });

            Assert.EndsWith("?uid=YOUR-UID&wid=YOUR-ARCHITECT-WID&partner=creator_architect&lang=de", url);
        }

        [Fact]
        public void EditorWithoutB2CDownloadThrows()
        {
            // (PdfEditor)2 lies past SodaPdf, the last member at 1, so no B2C download exists for
            // it.
            Assert.Throws<ArgumentException>(() => _builder.GetPdfEditorDownloadPropertiesB2C((PdfEditor)2));
        }
    }
}
