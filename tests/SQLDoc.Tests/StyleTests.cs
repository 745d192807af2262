/*
 * These tests check the style manager's rules for creating, updating and deleting styles, and that
 * a serialized manager reads back the same styles in the same order. They check the CSS text that
 * the font, colour and border types produce. They also check that the document generator's
 * parameters keep a single output kind chosen.
 */
using System.Linq;
using DBTypes.Enums;
using SQLManager.CustomizeObject;
using SQLManager.DocGenClasses;
using SQLManager.Enums;
using SQLManager.Styles;
using Xunit;

namespace SQLDoc.Tests
{
    public class StyleTests
    {
        [Fact]
        public void UserStylesAreCreatedUpdatedAndDeletedButTheSystemStyleStays()
        {
            var manager = new StyleManager();
            // Create returns null for a name that differs only by case, and Find matches "BLUE" in
            // the same way.
            var style = manager.Create("Blue");
            Assert.Equal(EStyleType.User, style.Type);
            Assert.Null(manager.Create("blue"));

            // Update matches on the name; blue 255 comes out as "#0000FF".
            var changed = new DocumentStyle("Blue", EStyleType.User) { TitleColor = new SQLColor(0, 0, 255) };
            Assert.True(manager.Update(changed));
            Assert.Equal("#0000FF", manager.Find("BLUE").TitleColor.HTMLValue);

            // A style with no name matches nothing, so Update returns false.
            Assert.False(manager.Update(new DocumentStyle()));
            Assert.False(manager.Delete("Default"));
            Assert.True(manager.Delete("Blue"));
            // Deleting "Default" fails and deleting "Blue" succeeds, so only the system style is
            // left.
            Assert.Single(manager.Styles);
        }

        [Fact]
        public void ASavedManagerLoadsWithWhatWasSaved()
        {
            var manager = new StyleManager();
            manager.Create("Blue");
            var loaded = LanverixBaseLib.Serializator.Deserialize<StyleManager>(LanverixBaseLib.Serializator.Serialize(manager));
            // The built-in Default style comes first and the created style follows it.
            Assert.Equal(new[] { "Default", "Blue" }, loaded.Styles.Select(x => x.Name));
        }

        [Fact]
        public void TheGeneratorReadsFontsColoursAndBordersAsCss()
        {
            // The CSS font shorthand reads style, weight, size in points, then family.
            Assert.Equal("italic bold 10.5pt Verdana", new SQLFont("Verdana", 10.5, true, true).HTMLValue);
            // Once Hex is set, HTMLValue gives it and not the RGB values passed in.
            Assert.Equal("#ABCDEF", new SQLColor(1, 2, 3) { Hex = "#ABCDEF" }.HTMLValue);
            var border = new SQLBorderSet(new SQLBorder(true, 2, new SQLColor(255, 0, 0)), new SQLBorder(), new SQLBorder(), new SQLBorder());
            // The first border passed is the top one; a default SQLBorder gives "none".
            Assert.Equal("border-top: 2px solid #FF0000; border-bottom: none; border-left: none; border-right: none;", border.HTMLValue);
        }

        [Fact]
        public void OneOutputKindIsChosenAtATime()
        {
            var parameters = new DocGenParameterModel();
            // The default output is framed HTML, and turning frames off switches it to unframed
            // HTML.
            Assert.Equal(EConvertTypes.HTMLUseFrame, parameters.ConvertType);
            parameters.HTMLSettings.UseFrames = false;
            Assert.Equal(EConvertTypes.HTMLNoFrame, parameters.ConvertType);

            // Setting IsPDF clears IsHTML, and ConvertType then reads Word; setting IsDOC in turn
            // clears IsPDF.
            parameters.IsPDF = true;
            Assert.False(parameters.IsHTML);
            Assert.Equal(EConvertTypes.Word, parameters.ConvertType);
            parameters.IsDOC = true;
            Assert.False(parameters.IsPDF);
        }
    }
}
