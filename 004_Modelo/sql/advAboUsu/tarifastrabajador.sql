-- advAboUsu: the hourly rates of each worker (icodcli), general or per case type (itipoexp), one of them the main one; id is the identity.
CREATE TABLE [dbo].[tarifastrabajador] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NOT NULL,
    [tarifa] decimal(18, 4) NULL,
    [descrip] nvarchar(255) NULL,
    [principal] smallint NULL,
    [itipoexp] int NULL,
    CONSTRAINT [PK_tarifastrabajador] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
