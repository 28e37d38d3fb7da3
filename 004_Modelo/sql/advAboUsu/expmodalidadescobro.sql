-- advAboUsu: the payment plans (modalidades de cobro) offered for each case type (itipoexp): periodicity, number of instalments and amount; id is the identity.
CREATE TABLE [dbo].[expmodalidadescobro] (
    [id] int IDENTITY(1,1) NOT NULL,
    [itipoexp] int NOT NULL DEFAULT ((0)),
    [nombre] nvarchar(255) NULL,
    [Periodicidad] int NOT NULL DEFAULT ((0)),
    [PeriodicidadMeses] int NOT NULL DEFAULT ((0)),
    [NumPlazos] int NULL,
    [Importe] decimal(18, 4) NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_expmodalidadescobro] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
