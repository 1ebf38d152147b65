// Stand-in for Xamarin.iOS's CoreAnimation: layers and animations keep what is set on them; nothing is drawn or animated.
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace CoreAnimation
{
    public class CAAnimation : NSObject
    {
        public double Duration { get; set; }
        public bool AutoReverses { get; set; }
        public float RepeatCount { get; set; }
    }

    public class CABasicAnimation : CAAnimation
    {
        public string KeyPath { get; private set; }
        public object From { get; private set; }
        public object To { get; private set; }
        public static CABasicAnimation FromKeyPath(string path) => new CABasicAnimation { KeyPath = path };
        public void SetFrom(object value) => From = value;
        public void SetTo(object value) => To = value;
    }

    public class CALayer : NSObject
    {
        readonly List<CALayer> sublayers = new List<CALayer>();
        readonly Dictionary<string, CAAnimation> animations = new Dictionary<string, CAAnimation>();
        public CGPoint Position { get; set; }
        public double CornerRadius { get; set; }
        public CGColor BorderColor { get; set; }
        public double BorderWidth { get; set; }
        public CALayer Mask { get; set; }
        public void AddSublayer(CALayer layer) => sublayers.Add(layer);
        /// <summary>
        /// A null key is stored under the current count as text, so it can replace an animation
        /// added with that key; Core Animation keeps nil-key animations apart.
        /// </summary>
        public void AddAnimation(CAAnimation animation, string key) => animations[key ?? animations.Count.ToString()] = animation;
    }

    public class CAShapeLayer : CALayer
    {
        public CGPath Path { get; set; }
    }
}
