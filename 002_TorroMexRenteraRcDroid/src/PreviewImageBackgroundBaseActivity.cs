/*
 * Base for screens that hand a challenge id, a media path and a thumbnail path on to the next
 * screen through intent extras, and that show the thumbnail as a decoded bitmap. OnCreate reads
 * the three extras, builds the managers and then calls the subclass's InitDialog. A subclass calls
 * InitPreviewImage with its ImageView id to load the thumbnail. NextScreen copies the same extras
 * into the next intent. On destroy, the bitmap is detached from the view and disposed.
 */
#region Imports

using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Core.Model;
using TorroMex.Rentera.Rc.Droid.Manager;
using Console = System.Console;
using InvalidDataException = System.IO.InvalidDataException;

#endregion

namespace TorroMex.Rentera.Rc.Droid
{
    public abstract class PreviewImageBackgroundBaseActivity : BaseActivity
    {
        internal AppManager _appManager;
        internal ContentManager _contentManager;
        internal Challenge _challenge;
        internal string _mediaPath;
        internal string _thumbnailMediaPath;
        private ImageView _imgPreview;
        private Bitmap _bitmap;

        internal abstract void InitDialog();

        protected PreviewImageBackgroundBaseActivity(int layoutId) : base(layoutId)
        {
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _mediaPath = Intent.GetStringExtra("mediaPath");
            _thumbnailMediaPath = Intent.GetStringExtra("thumbnailPath");
            // Only the id is carried between screens; a missing extra gives 0.
            _challenge = new Challenge {Id = Intent.GetIntExtra("challengeId", 0)};
            _appManager = new AppManager(this);
            _contentManager = new ContentManager(this);
            // On a fresh instance _bitmap is still null, so this returns at once.
            Cleanup();
            InitDialog();
        }

        private void Cleanup()
        {
            if (_bitmap == null) return;

            // The view lets go of the bitmap before it is disposed, so it never draws a freed
            // bitmap.
            _imgPreview.SetImageBitmap(null);
            _bitmap.Dispose();
            _bitmap = null;
        }

        internal void InitPreviewImage(int layoutId)
        {
            _imgPreview = FindViewById<ImageView>(layoutId);
            // DecodeFile returns null for a missing or unreadable path, which leaves the view
            // empty and gives Cleanup nothing to free.
            _imgPreview.SetImageBitmap(_bitmap = BitmapFactory.DecodeFile(_thumbnailMediaPath));
        }

        protected override void OnDestroy()
        {
            Cleanup();
            base.OnDestroy();
        }

        internal Intent NextScreen(Type activity, bool clear = false)
        {
            var intent = new Intent(this, activity);
            intent.PutExtra("challengeId", _challenge.Id);
            intent.PutExtra("mediaPath", _mediaPath);
            intent.PutExtra("thumbnailPath", _thumbnailMediaPath);
            // ClearTop returns to the screen already in the back stack, finishing the ones above it.
            if (clear)
                intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);

            return intent;
        }

        internal void PopToRoot()
        {
            // Returns to EnterViewActivity and keeps the current challenge id and media paths.
            StartActivity(NextScreen(typeof (EnterViewActivity), true));
        }
    }
}
