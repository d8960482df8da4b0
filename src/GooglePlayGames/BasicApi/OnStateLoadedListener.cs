/*
 * Callback contract for slot-based state: load results, save results, and conflicts, where the
 * handler gets local and server bytes for a slot and returns a byte array.
 */
namespace GooglePlayGames.BasicApi {
    /// <summary>
    /// Interface for OnStateLoaded.
    /// </summary>
    public interface OnStateLoadedListener {
        void OnStateLoaded(bool success, int slot, byte[] data);

        byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);

        void OnStateSaved(bool success, int slot);
    }
}
