-- Stand-in for SQL Server: its computed column BillingInvoices.Balance, kept by triggers. SQL Server computes it with the
-- function Calculate_Balance of 039's migration 202410151154308_Iteration.1.1.8.Fixed_NegativeBalance_BillingInvoice;
-- SQLite's generated columns take no subqueries, so that function is a view here, and its value is stored when an
-- invoice is added and, when a transaction changes, for the invoices it counts in: itself, its parent (a payment,
-- credit or adjustment on the invoice) and its parent's parent (a credit on such a payment). The stand-in runs it after
-- schema.sql and views.sql.
CREATE VIEW "Calculate_Balance" AS
SELECT i."Id", max(0,
    (SELECT "Amount" FROM "BillingTransactions" WHERE "Id" = i."Id")
    - ifnull((SELECT sum("Amount") FROM "BillingTransactions"
              WHERE "ParentTransactionId" = i."Id" AND "TransactionType" IN (1, 4, 6) AND "HoldCriteria" = 0), 0)
    + ifnull((SELECT sum("Amount") FROM "BillingTransactions" WHERE "TransactionType" = 2 AND "ParentTransactionId" IN
              (SELECT "Id" FROM "BillingTransactions" WHERE "ParentTransactionId" = i."Id" AND "TransactionType" = 1)), 0)) AS "Balance"
FROM "BillingInvoices" i;
CREATE TRIGGER "BillingInvoices_Balance" AFTER INSERT ON "BillingInvoices" BEGIN
  UPDATE "BillingInvoices" SET "Balance" = (SELECT "Balance" FROM "Calculate_Balance" WHERE "Id" = NEW."Id") WHERE "Id" = NEW."Id";
END;
CREATE TRIGGER "BillingTransactions_Balance_Insert" AFTER INSERT ON "BillingTransactions" BEGIN
  UPDATE "BillingInvoices" SET "Balance" = (SELECT b."Balance" FROM "Calculate_Balance" b WHERE b."Id" = "BillingInvoices"."Id")
  WHERE "Id" IN (NEW."Id", NEW."ParentTransactionId", (SELECT "ParentTransactionId" FROM "BillingTransactions" WHERE "Id" = NEW."ParentTransactionId"));
END;
CREATE TRIGGER "BillingTransactions_Balance_Update" AFTER UPDATE ON "BillingTransactions" BEGIN
  UPDATE "BillingInvoices" SET "Balance" = (SELECT b."Balance" FROM "Calculate_Balance" b WHERE b."Id" = "BillingInvoices"."Id")
  WHERE "Id" IN (NEW."Id", NEW."ParentTransactionId", (SELECT "ParentTransactionId" FROM "BillingTransactions" WHERE "Id" = NEW."ParentTransactionId"),
    OLD."Id", OLD."ParentTransactionId", (SELECT "ParentTransactionId" FROM "BillingTransactions" WHERE "Id" = OLD."ParentTransactionId"));
END;
CREATE TRIGGER "BillingTransactions_Balance_Delete" AFTER DELETE ON "BillingTransactions" BEGIN
  UPDATE "BillingInvoices" SET "Balance" = (SELECT b."Balance" FROM "Calculate_Balance" b WHERE b."Id" = "BillingInvoices"."Id")
  WHERE "Id" IN (OLD."Id", OLD."ParentTransactionId", (SELECT "ParentTransactionId" FROM "BillingTransactions" WHERE "Id" = OLD."ParentTransactionId"));
END;
