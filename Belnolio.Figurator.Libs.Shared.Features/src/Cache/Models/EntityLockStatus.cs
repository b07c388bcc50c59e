/*
 * Outcome of a lock request, as returned by IPurchaseOrderProvider.LockAsync. It reports whether
 * the attempt worked, whether the entity is locked and who holds the lock.
 */
using System;

namespace Belnolio.Figurator.Libs.Shared.Features.Cache.Models
{
    public class EntityLockStatus
    {
        public bool LockAttemptSuccessful { get; set; }
        public bool IsLocked { get; set; }
        public Guid LockedByID { get; set; }
        public string LockedByName { get; set; }
        public bool IsLockedByMe { get; set; }
    }
}
