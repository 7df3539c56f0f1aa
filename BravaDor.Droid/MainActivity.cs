/*
 * Android entry activity: initialises Xamarin.Essentials and Xamarin.Forms with the saved state,
 * records itself in MainInstance, then loads the shared App.
 */
using Android.App;
using Android.OS;

namespace BravaDor.Droid
{
    [Activity(Label = "BravaDor", MainLauncher = true)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        public static MainActivity MainInstance;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Each creation replaces MainInstance with the newest activity.
            MainInstance = this;

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }
    }
}
