/*
 * Tests selection on a page with two equal squares and a diagonal line, using simulated clicks and
 * drags with the main window's Select tool. They check Page.SelectedViewList and view bounds.
 * xUnit builds a new instance for each test, so moves and copies made in one test never reach
 * another.
 */
using System.Drawing;
using PaintFramework.Views;
using Xunit;

namespace PaintFramework.Tests
{
    /// <summary>
    /// The selection rules, through the Select tool of the main window.
    /// </summary>
    public class SelectionTests : BoardTest
    {
        /// <summary>
        /// Square a spans 10..50 on both axes and b spans 100..140 by 10..50. The line's bounds are
        /// the square 200..300 by 10..110, but only points near its diagonal y = x - 190 hit it;
        /// (250,60) is on it.
        /// </summary>
        private readonly IView a = new RectangleView(new Rectangle(10, 10, 40, 40));
        private readonly IView b = new RectangleView(new Rectangle(100, 10, 40, 40));
        private readonly IView line = new LineView(new Point(200, 10), new Point(300, 110), LineArrowStyle.None);

        public SelectionTests()
        {
            this.Page.NewView(this.a);
            this.Page.NewView(this.b);
            this.Page.NewView(this.line);
            this.ToolItem("Select").PerformClick();
        }

        [Fact]
        public void ClickSelectsTheViewUnderThePointAlone()
        {
            this.Click(new Point(20, 20));
            Assert.Equal(new[] { this.a }, this.Page.SelectedViewList);
            this.Click(new Point(250, 60));
            Assert.Equal(new[] { this.line }, this.Page.SelectedViewList);

            // Inside the line's bounds but away from the line is empty page.
            this.Click(new Point(280, 30));
            Assert.Empty(this.Page.SelectedViewList);
        }

        [Fact]
        public void CtrlClickTogglesAView()
        {
            this.Click(new Point(20, 20));
            // The Ctrl state set here holds for both following clicks: the first adds b to the
            // selection and the second removes a.
            Ctrl(true);
            this.Click(new Point(110, 20));
            Assert.Equal(new[] { this.a, this.b }, this.Page.SelectedViewList);
            this.Click(new Point(20, 20));
            Assert.Equal(new[] { this.b }, this.Page.SelectedViewList);
        }

        [Fact]
        public void RubberBandSelectsTheViewsInside()
        {
            // The line is selected first, so the assert shows that the rubber band replaces the
            // old selection. The band from (5,5) to (150,60) encloses both squares but not the
            // line, which starts at x 200.
            this.Click(new Point(250, 60));
            this.Drag(new Point(5, 5), new Point(150, 60));
            Assert.Equal(new[] { this.a, this.b }, this.Page.SelectedViewList);
        }

        [Fact]
        public void DragMovesTheWholeSelection()
        {
            this.Drag(new Point(5, 5), new Point(150, 60));
            // Dragging from inside a moves every selected view by the offset (30,15). a goes from
            // (10,10) to (40,25) and b from (100,10) to (130,25), while the unselected line stays
            // where it was.
            this.Drag(new Point(20, 20), new Point(50, 35));
            Assert.Equal(new Rectangle(40, 25, 40, 40), this.a.Bounds);
            Assert.Equal(new Rectangle(130, 25, 40, 40), this.b.Bounds);
            Assert.Equal(new Rectangle(200, 10, 100, 100), this.line.Bounds);
        }

        [Fact]
        public void CtrlDragCopiesAndLeavesTheOriginals()
        {
            this.Click(new Point(20, 20));
            Ctrl(true);
            this.Drag(new Point(20, 20), new Point(50, 35));
            // (75,60) lies inside the copy at 40..80 by 25..65 but outside a, so the hit can only
            // be the copy.
            IView copy = this.Page.HitTest(new Point(75, 60));

            Assert.NotSame(this.a, copy);
            Assert.Equal(new Rectangle(40, 25, 40, 40), copy.Bounds);
            Assert.Equal(new Rectangle(10, 10, 40, 40), this.a.Bounds);
            Assert.Equal(new[] { copy }, this.Page.SelectedViewList);
        }

        [Fact]
        public void DraggingAHandleResizes()
        {
            this.Click(new Point(20, 20));
            // (51,49) is just beside a's bottom-right corner at (50,50). Dropping it at (90,70)
            // keeps the top-left at (10,10) and gives a width of 80 and a height of 60.
            this.Drag(new Point(51, 49), new Point(90, 70));
            this.Render().Dispose();
            Assert.Equal(new Rectangle(10, 10, 80, 60), this.a.Bounds);
            Assert.Equal(new Rectangle(100, 10, 40, 40), this.b.Bounds);
        }
    }
}
