// Stand-in for Xamarin.Forms: the device stand-in (Xamarin.iOS) reads the element tree's internals to print it.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Xamarin.iOS")]
