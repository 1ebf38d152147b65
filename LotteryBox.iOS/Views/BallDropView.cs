/*
 * Keeps the dropped BallView subviews in a list sorted by ascending number. Each added ball is
 * inserted before the first ball with a higher number. Removing a ball takes every ball with the
 * same number off both the view and the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UIKit;

namespace LotteryBox.iOS.Views
{
    /// <summary>A ball of the draw, by its number and color</summary>
    public class BallView : UIImageView
    {
        public int Number { get; private set; }

        public static BallView Yellow(int number) => new BallView { Number = number, Image = UIImage.FromBundle("Yellow") };
    }

}

namespace LotteryBox.iOS
{
    using LotteryBox.iOS.Views;

    /// <summary>The column the picked balls drop into, kept in the order of their numbers</summary>
    public class BallDropView : UIView
    {
        readonly List<BallView> _Balls = new List<BallView>();

        public void AddBallInOrder(BallView ball)
        {
            // FindIndex gives -1 when no ball is higher, so the ball goes last. For example,
            // adding 5 to 3, 9 gives index 1 and the order 3, 5, 9. An equal number lands after
            // the existing one.
            var index = _Balls.FindIndex(b => b.Number > ball.Number);
            _Balls.Insert(index < 0 ? _Balls.Count : index, ball);
            Add(ball);
        }

        public void RemoveBall(BallView ball)
        {
            // Matching is by number, not by instance, so any BallView with that number removes the
            // stored ones.
            _Balls.FindAll(b => b.Number == ball.Number).ForEach(b => b.RemoveFromSuperview());
            _Balls.RemoveAll(b => b.Number == ball.Number);
        }

        public Task AddBallsInOrderAsync(IEnumerable<BallView> balls)
        {
            foreach (var ball in balls.ToList())
                AddBallInOrder(ball);
            return Task.CompletedTask;
        }
    }
}
