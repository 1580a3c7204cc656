/*
 * Defines a string wrapper, a decimal wrapper, a date wrapper and a complex Customer, then Main
 * exercises them in turn: string equality and queries, decimal arithmetic and ordering, date
 * parts, and field-wise equality plus freezing. Each wrapper only forwards its value to a base
 * constructor, which stores it and validates where EnforceValidity is passed.
 */
using System;

namespace nBaclava.Example
{
    public class EmailAddress : StringValueObject<EmailAddress>
    {
        public EmailAddress(string value)
            : base(value)
        {
        }
    }

    public class Price : DecimalValueObject<Price>
    {
        public Price(decimal value)
            : base(value, FreezingBehaviour.AllowToBeFrozen, ValidityBehaviour.EnforceValidity)
        {
        }
    }

    public class Birthday : DateTimeValueObject<Birthday>
    {
        public Birthday(DateTime value)
            : base(value, FreezingBehaviour.AllowToBeFrozen, ValidityBehaviour.EnforceValidity)
        {
        }
    }

    /// <summary>
    /// Its setters are guarded because Fody weaves this assembly (see FodyWeavers.xml).
    /// </summary>
    public class Customer : ValueObject
    {
        private string mName;
        private EmailAddress mEmail;

        public Customer(string name, EmailAddress email)
            : base(ValidityBehaviour.EnforceValidity)
        {
            Name = name;
            Email = email;
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public EmailAddress Email
        {
            get { return mEmail; }
            set { mEmail = value; }
        }
    }

    public static class Program
    {
        public static void Main()
        {
            var email = new EmailAddress("ada@example.org");
            // Both comparisons print True. Against a string, operator == reaches Equals with a
            // string argument. Against another EmailAddress it compares the two wrapped values,
            // not the references.
            Console.WriteLine("E-mail: {0}; equals its text: {1}; equals another wrapper of it: {2}; ends with example.org: {3}",
                email, email == "ada@example.org", email == new EmailAddress("ada@example.org"), email.EndsWith("example.org"));

            var price = new Price(19.90m);
            // The sum is a new Price built by Create through the public constructor: 19.90 + 5.10
            // gives 25.00, and price stays 19.90.
            var total = price + new Price(5.10m);
            var next = total;
            // ++ returns total + 1 as a new object and rebinds next to it, so next prints 26.00
            // while total still prints 25.00.
            next++;
            Console.WriteLine("Price: {0} + 5.10 = {1}; {0} < {1}: {2}; {1}++ gives {3}", price, total, price < total, next);

            var birthday = new Birthday(new DateTime(1815, 12, 10));
            Console.WriteLine("Birthday: day {0}, month {1}, year {2}, a {3}",
                birthday.Day, birthday.Month, birthday.Year, birthday.DayOfWeek);

            var customer = new Customer("Ada", email);
            // Equality compares the declared fields mName and mEmail of both objects. The e-mail
            // is the same instance and the names are equal strings, so isEqual is true. The frozen
            // flag lives in ValueObjectBase, outside the compared fields.
            bool isEqual = customer == new Customer("Ada", email);
            customer.Freeze();
            try
            {
                // When a setter calls OnPropertyChanged on a frozen object, the old name is
                // restored before InvalidOperationException is thrown, so the catch still prints
                // Ada.
                customer.Name = "Grace";
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine("Customer: equals another Ada with that e-mail: {0}; once frozen, a new name is refused (\"{1}\") and it keeps {2}",
                    isEqual, e.Message, customer.Name);
            }
        }
    }
}
