using System;

namespace Framework.SqaAccess
{
    /// <summary>
    /// 논리 조건을 제공한다.
    /// </summary>
    public interface ILogicCondition
    {
        /// <summary>
        /// 조건의 참/거짓 값을 가져온다.
        /// </summary>
        bool Value { get; }

        /// <summary>
        /// Raised when Value flips, so listeners need not poll.
        /// </summary>
        event EventHandler ValueChanged;
    }
}
