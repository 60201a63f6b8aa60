namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118vwBillingOrders : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            Sql(@"
            create view vwBillingOrders as
            select Ord.Id                          as Id,
                   Ord.Active                      as Active,
                   Ord.CreatedDate                 as CreatedDate,
                   Ord.LastModifiedDate            as LastModifiedDate,
                   Ord.RowVersion                  as RowVersion,
                   Ord.CodeValue                   as OrderCode,
                   Ord.OrderDate                   as OrderDate,
                   Ord.CollectionDate              as OrderCollectionDate,
                   Ord.ReceivedDate                as OrderReceivedDate,
                   Ord.BillingInfoType             as OrderBillTo,
                   Ord.Status                      as OrderStatus,
                   Ord.BillingStatus               as OrderBillingStatus,
                   Ord.OrderStatusJob              as OrderStatusJob,
                   Ord.PatientId                   as PatientId,
                   Ord.PatientLastName             as PatientLastName,
                   Ord.PatientMiddleName           as PatientMiddleName,
                   Ord.PatientFirstName            as PatientFirstName,
                   Patient.BirthDate               as PatientDoB,
                   Ord.PatientBed                  as Bed,
                   Room.Name                       as Room,
                   Ord.PatientClientId             as ClientId,
                   Client.Name                     as Client,
                   Unit.Id                         as UnitId,
                   Unit.Code                       as Unit,
                   M2MOBI.Position                 as M2MOrderBillingPosition,
                   PBI.BillTypeId                  as BillTypeId,
                   BBT.Name                        as BillType,
                   PBI.PayerId                     as PayerId,
                   BP.Name                         as Payer,
                   (Select STRING_AGG(Tests.ShortName, ',') WITHIN GROUP (ORDER BY Tests.ShortName)
                    FROM M2MOrderTest
                             INNER JOIN
                         Tests ON M2MOrderTest.TestId = Tests.Id
                    WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level = 0)
                    Group by M2MOrderTest.OrderId) as TestNames,
                   (Select STRING_AGG(T.Name, ',') WITHIN GROUP (ORDER BY T.Name)
                    FROM TagOrders
                             INNER JOIN
                         Tags T on TagOrders.Tag_Id = T.Id
                    WHERE (TagOrders.Order_Id = Ord.Id)
                    Group by TagOrders.Order_Id)   as Tags
            from Orders Ord
                     inner join Patients Patient on Ord.PatientId = Patient.Id
                     inner join Clients Client on Ord.PatientClientId = Client.Id
                     left join Rooms Room on Ord.PatientRoomId = Room.Id
                     left join Units Unit on Room.UnitId = Unit.Id
                     left join M2MOrderBillingInformation M2MOBI on Ord.Id = M2MOBI.OrderId
                     left join PatientBillingInformations PBI on M2MOBI.BillingId = PBI.Id
                     left join BillingBillTypes BBT on PBI.BillTypeId = BBT.Id
                     left join BillingPayers BP on PBI.PayerId = BP.Id
            where M2MOBI.Position = 0 OR M2MOBI.Position is null
            ");
        }
        
        public override void Down()
        {
            Sql("DROP VIEW vwBillingOrders");
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202007242112249_Iteration.1.1.8.vwBillingOrders"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118vwBillingOrders));
    }
}
