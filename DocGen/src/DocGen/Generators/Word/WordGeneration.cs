/*
 * Builds the opening title page of a Word document and issues sequential text ids for bookmarks
 * and content links. InsertTitlePage appends elements to the caller's list in page order: cover
 * name, database paragraph, optional project logo, title table, then a page break. The id methods
 * share static counters, so their results depend on how many ids were issued earlier.
 */
using System.Collections.Generic;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

using DBWrapper;
using LanverixBaseLib;

namespace DocGen.Generators.Word
{
    partial class WordGenerator
    {
        /// <summary>
        /// Pre-increments the shared counter before returning it, so a counter at 4 yields "5" and
        /// consecutive calls never repeat while nothing resets it.
        /// </summary>
        private static string getBookmarkId()
        {
            bookmarkCounter++;
            return bookmarkCounter.ToString();
        }
        /// <summary>
        /// Uses its own counter, separate from bookmarks, and inserts the new value into the format
        /// string returned by DecryptStringUTF8.
        /// </summary>
        private static string getContentLinkId()
        {
            contentLinkCounter++;// as this is a content link create a link name
            return string.Format( StringProtection.StringDecryptor.DecryptStringUTF8("dniaddUIQlzPUu4="), contentLinkCounter );
        }

        /// <summary>
        /// Mutates the caller's list; the order of the Add calls is the order the parts appear in
        /// the document.
        /// </summary>
        private static void InsertTitlePage( List<OpenXmlElement> wordDocumentParts, SQLManager.SQLDocClasses.TreeViewObjects.RootItems.ServerRootItem serverRootItem,
                    SQLManager.SQLDocClasses.TreeViewObjects.RootItems.CoverPageRootItem coverPage, SQLManager.DocGenClasses.DocGenParameterModel parameters)
        {
            wordDocumentParts.Add( createParagraph( coverPage.RootName, new ParagraphProperties(
                getStyle( StringProtection.StringDecryptor.DecryptStringUTF8("") ),
                createJustification( JustificationValues.Left ),
                createSpacing( 4000, 200 )
                ) ) );

            // The database text comes from getDatabases for the given server item.
            wordDocumentParts.Add( createParagraph( getDatabases( serverRootItem ), new ParagraphProperties(
                getStyle( StringProtection.StringDecryptor.DecryptStringUTF8("") ),
                createJustification( 	JustificationValues.Left ),
                createSpacing( 200, 200 )
                ) ) );

            // Only put in a project logo when one has been set
            if( coverPage != null )
            {
                if( coverPage.ProjectLogo != null )
                {
                    wordDocumentParts.Add( InsertAProjectLogo( coverPage ) );
                }
            }
            wordDocumentParts.Add( createTitleTable( coverPage ) );

            // Ends the title page so whatever the caller appends next starts on a new page.
            wordDocumentParts.Add( createBreak( BreakValues.Page ) );
        }
	    /// <summary>
        /// Insert a project logo when the field has been set
        /// </summary>
        /// <param name="coverPage"></param>
        /// <returns></returns>
        private static OpenXmlElement InsertAProjectLogo( SQLManager.SQLDocClasses.TreeViewObjects.RootItems.CoverPageRootItem coverPage )
        {
            const int imageWidth = 240;     // This is our desired width for the page
            OpenXmlElement returnElement;

            // The image is wrapped in a Run inside a Paragraph because Open XML places inline
            // drawings in runs, and only the paragraph can sit in the body list.
            returnElement = new Paragraph( new DocumentFormat.OpenXml.OpenXmlElement[] 
            { new Run( new OpenXmlElement[] {
                GetImage( imageWidth, StringProtection.StringDecryptor.DecryptStringUTF8("") ) } ) } );

            return returnElement;
        }




    }
}
