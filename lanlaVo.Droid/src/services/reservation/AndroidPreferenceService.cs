/*
 * Cache of Bitmap images keyed by URL. A URL not yet cached gets a null entry and is fetched
 * through ImageCache in a continuation of _Task. The result is stored (or the entry removed if
 * nothing came back), announced on WaitingListener, and passed to success. A request for a URL
 * whose entry is still null subscribes to WaitingListener instead of fetching again. A cached
 * bitmap is returned at once.
 */
namespace lanlaVo.Droid.cs.services.reservation
{
    using System;
    using System.Threading.Tasks;

    using Android.Graphics;


    using lanlaVo.cs.services.reservation;

    using XCachingTask = System.Threading.Tasks.Task<object>;

    public class AndroidPreferenceService : PreferenceHolder<Bitmap>
    {
        /// <summary>
        /// A no-op task started at construction. Each fetch is a ContinueWith on this same task, so
        /// fetches are not queued behind one another.
        /// </summary>
        private Task _Task = Task.Factory.StartNew(() => { });

        public override void GetImage(string url, Action<object> success)
        {
            if (_cache.ContainsKey(url))
            {
                // A null entry marks a fetch that is still in progress for this URL.
                if (_cache[url] == null)
                {
                    EventHandler<WaitingEvent<Bitmap>> handler = null;

                    this.WaitingListener = this.WaitingListener
                                            + (handler = (sender, evt) =>
                                            {
                                                if (evt.Url.Equals(url))
                                                {
                                                    success?.Invoke(evt.Item);

                                                    // The handler removes itself after the first event
                                                    // for its URL, so each waiting caller is called back
                                                    // once.
                                                    this.WaitingListener -= handler;
                                                }
                                            });
                }
                else
                {
                    success?.Invoke(_cache[url]);
                }
            }
            else
            {
                // Marking the URL before fetching makes later requests for the same URL wait
                // instead of starting a second download.
                _cache[url] = null;

                _Task.ContinueWith(async result => {
                    Bitmap img = null;
                    try
                    {
                        img = await this.ImageCache.RequestImage(url);
                    }
                    catch (Exception)
                    {
                    }

                    if (img == null)
                    {
                        // A failed or empty fetch drops the entry so that a later request tries
                        // again. The waiters and the caller still receive null.
                        _cache.Remove(url);
                    }
                    else
                    {
                        _cache[url] = img;
                    }

                    // Waiters are notified before this request's own success callback runs.
                    WaitingListener?.Invoke(this, new WaitingEvent<Bitmap>()
                    {
                        Item = img,
                        Url = url
                    });

                    success?.Invoke(img);
                });
            }
        }
    }
}
