/*
 * Declares a class named Constants in the Lib namespace, with no members.
 */
using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Lib
{
    class Constants
    {
    }
}
