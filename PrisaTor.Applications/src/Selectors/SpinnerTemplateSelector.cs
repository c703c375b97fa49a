/*
 * Picks a spinner's data template from a SpinnerSize item by looking up one of four named
 * resources from the container outward. A null item, an item that is not a SpinnerSize, a
 * container that is not a FrameworkElement, or a size with no case all fall back to the base
 * selector.
 */
using PrisaTor.Applications.Controls;
using System.Windows;
using System.Windows.Controls;

namespace PrisaTor.Applications.Selectors
{
    internal class SpinnerTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as FrameworkElement;
            if (element != null && item != null && item is SpinnerSize)
            {
                switch ((SpinnerSize)item)
                {
                    case SpinnerSize.XSmall:
                        // FindResource throws when the key cannot be found in scope, so each of
                        // the four keys must be defined where the spinner is placed.
                        return element.FindResource("XSmallSpinnerTemplate") as DataTemplate;
                    case SpinnerSize.Small:
                        return element.FindResource("SmallSpinnerTemplate") as DataTemplate;
                    case SpinnerSize.Medium:
                        return element.FindResource("MediumSpinnerTemplate") as DataTemplate;
                    case SpinnerSize.Large:
                        return element.FindResource("LargeSpinnerTemplate") as DataTemplate;
                }
            }

            return base.SelectTemplate(item, container);
        }
    }
}
