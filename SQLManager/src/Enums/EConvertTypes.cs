/*
 * Lists the output targets: HTML with or without frames, or Word. Unknown is zero, the default
 * value.
 */
namespace SQLManager.Enums {
    public enum EConvertTypes {
        Unknown,
        HTMLUseFrame,
        HTMLNoFrame,
        Word,
    }
}
