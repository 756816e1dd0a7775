/*
 * Relays swipe moves and completions to whoever subscribed; with no subscribers the calls do
 * nothing.
 */
namespace UTILITIES
{
    public static class GlobalSwipeListener
    {
        public static event InputSwipe.SwipeDelegate onSwipe;
        public static event InputSwipe.SwipeDelegate onSwipeComplete;

        public static void OnSwipe(InputSwipe.Swipe __swipe)
        {
            if (onSwipe != null) onSwipe(__swipe);
        }

        public static void OnSwipeComplete(InputSwipe.Swipe __swipe)
        {
            if (onSwipeComplete != null) onSwipeComplete(__swipe);
        }
    }
}
