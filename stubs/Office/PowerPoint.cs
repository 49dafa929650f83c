/*
 * Stand-in for Microsoft.Office.Interop.PowerPoint. PowerPoint can't run here, so these classes
 * keep the state the add-in writes: presentations hold slides, slides hold the text boxes added to
 * them, and a text range keeps its text, font and paragraph settings for the host to show.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpDirection { ppDirectionLeftToRight = 1, ppDirectionRightToLeft = 2 }
    public enum PpParagraphAlignment { ppAlignLeft = 1, ppAlignCenter = 2, ppAlignRight = 3 }
    public enum PpSlideLayout { ppLayoutBlank = 12 }
    public enum PpAutoSize { ppAutoSizeNone = 0, ppAutoSizeShapeToFitText = 1 }
    public enum PpMouseActivation { ppMouseClick = 1 }
    public enum PpBulletType { ppBulletNone = 0 }

    public class Application
    {
        public Presentations Presentations { get; } = new Presentations();
        /// <summary>
        /// Gives the most recently added presentation, or null when none is open; PowerPoint gives
        /// the one in the active window and throws when there is none.
        /// </summary>
        public Presentation ActivePresentation => Presentations.Count > 0 ? Presentations[Presentations.Count] : null;
        public DocumentWindow ActiveWindow => ActivePresentation == null ? null : ActivePresentation.Window;
    }

    public class Presentations : IEnumerable<Presentation>
    {
        private readonly List<Presentation> items = new List<Presentation>();
        public int Count => items.Count;
        public Presentation this[int index] => items[index - 1];

        public Presentation Add()
        {
            var presentation = new Presentation();
            items.Add(presentation);
            return presentation;
        }

        public IEnumerator<Presentation> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Presentation
    {
        public Presentation()
        {
            Slides = new Slides();
            Window = new DocumentWindow(this);
        }

        public Slides Slides { get; }
        public DocumentWindow Window { get; }
    }

    public class DocumentWindow
    {
        public DocumentWindow(Presentation presentation)
        {
            View = new View(presentation);
        }

        public View View { get; }
    }

    /// <summary>The active slide is the one the view shows; a new slide becomes active.</summary>
    public class View
    {
        private readonly Presentation presentation;
        private Slide slide;

        public View(Presentation presentation)
        {
            this.presentation = presentation;
        }

        public Slide Slide
        {
            get => slide != null && presentation.Slides.Contains(slide) ? slide
                : presentation.Slides.Count > 0 ? presentation.Slides[1] : null;
            set => slide = value;
        }

        public void GotoSlide(int index) => slide = presentation.Slides[index];
    }

    public class Slides : IEnumerable<Slide>
    {
        private readonly List<Slide> items = new List<Slide>();
        public int Count => items.Count;
        public Slide this[int index] => items[index - 1];

        public Slide Add(int index, PpSlideLayout layout)
        {
            var slide = new Slide(this, layout);
            items.Insert(index - 1, slide);
            return slide;
        }

        internal int IndexOf(Slide slide) => items.IndexOf(slide) + 1;
        public bool Contains(Slide slide) => items.Contains(slide);
        public IEnumerator<Slide> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Slide
    {
        private readonly Slides owner;

        public Slide(Slides owner, PpSlideLayout layout)
        {
            this.owner = owner;
            Layout = layout;
        }

        public PpSlideLayout Layout { get; }
        public Shapes Shapes { get; } = new Shapes();
        public int SlideIndex => owner.IndexOf(this);
    }

    public class Shapes : IEnumerable<Shape>
    {
        private readonly List<Shape> items = new List<Shape>();
        public int Count => items.Count;
        public Shape this[int index] => items[index - 1];

        /// <summary>
        /// The orientation argument is ignored here, while PowerPoint uses it to lay out the box's
        /// text.
        /// </summary>
        public Shape AddTextbox(MsoTextOrientation orientation, float left, float top, float width, float height)
        {
            var shape = new Shape { Left = left, Top = top, Width = width, Height = height };
            items.Add(shape);
            return shape;
        }

        public IEnumerator<Shape> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Shape
    {
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public TextFrame TextFrame { get; } = new TextFrame();
        public FillFormat Fill { get; } = new FillFormat();
    }

    public class FillFormat
    {
        public ColorFormat ForeColor { get; } = new ColorFormat();
        public float Transparency { get; set; }
    }

    public class ColorFormat
    {
        public int RGB { get; set; }
    }

    public class TextFrame
    {
        public TextRange TextRange { get; } = new TextRange();
        public PpAutoSize AutoSize { get; set; }
    }

    public class TextRange
    {
        private readonly Dictionary<PpMouseActivation, ActionSetting> actions = new Dictionary<PpMouseActivation, ActionSetting>();

        public string Text { get; set; } = "";
        public Font Font { get; } = new Font();
        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();

        /// <summary>
        /// Only the mouse-click entry is created, on first read; PowerPoint's ActionSettings also
        /// holds a mouse-over entry.
        /// </summary>
        public IDictionary<PpMouseActivation, ActionSetting> ActionSettings
        {
            get
            {
                if (!actions.ContainsKey(PpMouseActivation.ppMouseClick))
                    actions[PpMouseActivation.ppMouseClick] = new ActionSetting();
                return actions;
            }
        }
    }

    public class Font
    {
        /// <summary>
        /// Fixed starting font, unlike PowerPoint, where a new text box takes its size and face
        /// from the presentation's theme.
        /// </summary>
        public float Size { get; set; } = 18;
        public string Name { get; set; } = "Calibri";
        public string NameComplexScript { get; set; }
        /// <summary>Double, so that the add-in's late-bound double assignment binds.</summary>
        public double BaselineOffset { get; set; }
        public MsoTriState Bold { get; set; }
        public MsoTriState Underline { get; set; }
        public ColorFormat Color { get; } = new ColorFormat();
    }

    public class ParagraphFormat
    {
        public PpDirection TextDirection { get; set; } = PpDirection.ppDirectionLeftToRight;
        public float SpaceWithin { get; set; } = 1;
        public PpParagraphAlignment Alignment { get; set; } = PpParagraphAlignment.ppAlignLeft;
    }

    public class ActionSetting
    {
        public Hyperlink Hyperlink { get; } = new Hyperlink();
    }

    public class Hyperlink
    {
        public string Address { get; set; }
    }
}
