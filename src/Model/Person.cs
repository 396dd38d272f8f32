/*
 * Profile record for a person: name, birthday, long and short bio, optional password hash and
 * salt, chat ids and picture URL.
 */
using System;
using System.Collections.Generic;


namespace Raltetor.Src.Model {
    public class Person : ModelBase {

        public string Name { get; set; }

        public DateTime Birthday { get; set; }

        public string SelfBio { get; set; } = string.Empty;

        public string ShortSelfBio { get; set; } = string.Empty;

        /// <summary>
        /// Kept together with Salt; both may be null for a person with none stored.
        /// </summary>
        public string? Password { get; set; }

        public byte[]? Salt { get; set; }

        public ICollection<int> ChatIds { get; set; }

        public string ProfilePicUrl { get; set; } = string.Empty;

        /// <summary>
        /// Every loaded copy of a person is that person: equal by Id.
        /// </summary>
        public override bool Equals(object? obj) => obj is Person other && other.Id == Id;

        /// <summary>
        /// Hashing by Id matches Equals, so copies with the same Id fall in the same bucket and a
        /// set keeps one.
        /// </summary>
        public override int GetHashCode() => Id;

    }   
}
