/*
 * Declares a result type whose single member returns its Status.
 */
using Com.Google.Android.Gms.Common.Api;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Com.Google.Android.Gms.Common.Api {
    public interface Result {

        Status getStatus();
    }
}
