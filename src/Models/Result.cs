using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Models
{
    /// <typeparam name="T"></typeparam>
    /// <seealso cref="Fennorio.Ua.Repo.Entities.IResult{T}" />
    public class Result<T> : IResult<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Result{T}"/> class.
        /// </summary>
        public Result()
        {
            // Defaults to success with an empty message.
            this.Error = false;
            // Message is an empty string, never null, unless a caller sets it to null.
            this.Message = string.Empty;
            // For reference types, Data starts as null. For value types such as int, it starts at
            // 0.
            this.Data = default(T);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Result{T}"/> is error.
        /// </summary>
        /// <value>
        ///   <c>true</c> if error; otherwise, <c>false</c>.
        /// </value>
        public bool Error { get; set; }
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message { get; set; }
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public T Data { get; set; }
    }
}
